// Part of the stand-in for the Unity engine: the frame driver the player program and the tests call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Runs the engine's frames on the calling thread: Start, Update, coroutines,
    /// LateUpdate, OnGUI, end-of-frame coroutines and pending Destroy. Reset clears everything (tests).
    /// </summary>
    public static class EngineLoop
    {
        private static readonly List<GameObject> roots = new List<GameObject>();
        private static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        private static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        private static readonly List<Exception> errors = new List<Exception>();

        /// <summary>The root GameObjects of the scene, in creation order.</summary>
        public static IEnumerable<GameObject> Roots
        {
            get { return roots.ToArray(); }
        }

        /// <summary>Exceptions thrown by game code inside engine calls (each is also logged).</summary>
        public static IList<Exception> Errors
        {
            get { return errors; }
        }

        /// <summary>Runs one frame of deltaTime seconds.</summary>
        public static void RunFrame(float deltaTime)
        {
            // No FixedUpdate or physics step runs in these frames, unlike Unity's player loop,
            // which calls FixedUpdate before Update.
            Time.Advance(deltaTime);
            Input.BeginFrame();

            MonoBehaviour[] list = LiveBehaviours();
            foreach (MonoBehaviour mb in list)
            {
                if (!mb.started && mb.awakened && mb.isActiveAndEnabled)
                {
                    mb.started = true;
                    object result = Lifecycle.Call(mb, "Start");
                    System.Collections.IEnumerator routine = result as System.Collections.IEnumerator;
                    if (routine != null && mb.isActiveAndEnabled)
                    {
                        mb.StartCoroutine(routine);
                    }
                }
            }
            foreach (MonoBehaviour mb in list)
            {
                if (mb.started && mb.isActiveAndEnabled)
                {
                    Lifecycle.Call(mb, "Update");
                }
            }
            CoroutineRunner.Run(false);
            list = LiveBehaviours();
            foreach (MonoBehaviour mb in list)
            {
                if (mb.started && mb.isActiveAndEnabled)
                {
                    Lifecycle.Call(mb, "LateUpdate");
                }
            }
            foreach (MonoBehaviour mb in list)
            {
                // OnGUI is called once per frame here, and the stub's only GUI event is Layout;
                // Unity calls OnGUI at least twice a frame, once for layout and once for repaint,
                // and again for each input event.
                if (mb.started && mb.isActiveAndEnabled)
                {
                    Lifecycle.Call(mb, "OnGUI");
                }
            }
            CoroutineRunner.Run(true);
            // Due destroys are carried out here after the end-of-frame coroutines; Unity finishes
            // them after the Update loop and before rendering, which comes ahead of its
            // end-of-frame coroutines.
            RunPendingDestroys();
            Input.EndFrame();
        }

        /// <summary>Destroys every object and clears time, input, coroutines and Application flags.</summary>
        public static void Reset()
        {
            foreach (GameObject go in roots.ToArray())
            {
                DestroyNow(go);
            }
            roots.Clear();
            behaviours.Clear();
            pendingDestroy.Clear();
            CoroutineRunner.Clear();
            errors.Clear();
            Time.ResetClock();
            Input.ResetState();
            Application.ResetState();
            Screen.ResetState();
            Resources.ClearCache();
            PlayerPrefs.ResetCache();
            Debug.ResetLogger();
        }

        internal static void ReportException(Exception e)
        {
            errors.Add(e);
            Debug.LogException(e);
        }

        private static MonoBehaviour[] LiveBehaviours()
        {
            behaviours.RemoveAll(b => b.destroyed);
            return behaviours.ToArray();
        }

        internal static void Register(MonoBehaviour mb)
        {
            behaviours.Add(mb);
        }

        internal static void AddRoot(GameObject go)
        {
            if (!roots.Contains(go))
            {
                roots.Add(go);
            }
        }

        internal static void RemoveRoot(GameObject go)
        {
            roots.Remove(go);
        }

        internal static List<GameObject> RootList()
        {
            return roots;
        }

        /// <summary>Every scene object, depth first from the roots.</summary>
        internal static IEnumerable<GameObject> AllSceneObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject r in roots.ToArray())
            {
                AddTree(r, all);
            }
            return all;
        }

        private static void AddTree(GameObject go, List<GameObject> all)
        {
            if (go.destroyed)
            {
                return;
            }
            all.Add(go);
            foreach (Transform c in go.transform.children)
            {
                AddTree(c.gameObject, all);
            }
        }

        /// <summary>Active scene objects (or their components) of the type.</summary>
        internal static IEnumerable<Object> FindAll(Type type)
        {
            List<Object> found = new List<Object>();
            foreach (GameObject go in AllSceneObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                if (type.IsInstanceOfType(go))
                {
                    found.Add(go);
                    continue;
                }
                foreach (Component c in go.components)
                {
                    if (!c.destroyed && type.IsInstanceOfType(c))
                    {
                        found.Add(c);
                    }
                }
            }
            return found;
        }

        internal static void ScheduleDestroy(Object obj, float delay)
        {
            obj.destroyPending = true;
            pendingDestroy.Add(new KeyValuePair<Object, float>(obj, Time.time + Math.Max(0f, delay)));
        }

        private static void RunPendingDestroys()
        {
            if (pendingDestroy.Count == 0)
            {
                return;
            }
            List<KeyValuePair<Object, float>> due = pendingDestroy.FindAll(p => p.Value <= Time.time);
            pendingDestroy.RemoveAll(p => p.Value <= Time.time);
            foreach (KeyValuePair<Object, float> p in due)
            {
                DestroyNow(p.Key);
            }
        }

        /// <summary>Destroys an object now: OnDisable and OnDestroy run, and it leaves the hierarchy.</summary>
        internal static void DestroyNow(Object obj)
        {
            if (obj == null || obj.destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                DestroyGameObject(go);
                return;
            }
            Component c = obj as Component;
            if (c != null)
            {
                if (c is Transform)
                {
                    Debug.LogError("Destroying the Transform component is not allowed; destroy the GameObject (" + c.name + ")");
                    return;
                }
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
                return;
            }
            obj.destroyed = true;
        }

        private static void DestroyGameObject(GameObject go)
        {
            if (go.activeInHierarchy)
            {
                List<KeyValuePair<GameObject, bool>> before = Lifecycle.SnapshotActive(go);
                foreach (KeyValuePair<GameObject, bool> pair in before)
                {
                    foreach (Component c in pair.Key.components.ToArray())
                    {
                        MonoBehaviour mb = c as MonoBehaviour;
                        if (mb != null)
                        {
                            Lifecycle.Disable(mb);
                        }
                    }
                }
            }
            Transform parent = go.transform.parent;
            DestroyTree(go);
            if (parent != null)
            {
                parent.children.Remove(go.transform);
            }
            else
            {
                roots.Remove(go);
            }
        }

        private static void DestroyTree(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            foreach (Component c in go.components.ToArray())
            {
                if (!(c is Transform))
                {
                    DestroyComponent(c);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                DestroyTree(child.gameObject);
            }
            go.transform.destroyed = true;
            go.destroyed = true;
        }

        private static void DestroyComponent(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb != null)
            {
                Lifecycle.Disable(mb);
                CoroutineRunner.Stop(mb, co => true);
                if (mb.awakened)
                {
                    Lifecycle.Call(mb, "OnDestroy");
                }
            }
            c.destroyed = true;
        }
    }
}
