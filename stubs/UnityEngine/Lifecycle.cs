// Part of the stand-in for the Unity engine: script life calls and messages, by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>Finds scripts' methods by name and runs Awake/OnEnable/OnDisable as objects change.</summary>
    internal static class Lifecycle
    {
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Dictionary<Type, Dictionary<string, MethodInfo>> noArgCache = new Dictionary<Type, Dictionary<string, MethodInfo>>();

        /// <summary>The most derived method of that name taking no argument (any access level), or null.</summary>
        internal static MethodInfo FindNoArg(Type type, string name)
        {
            Dictionary<string, MethodInfo> byName;
            if (!noArgCache.TryGetValue(type, out byName))
            {
                byName = new Dictionary<string, MethodInfo>();
                noArgCache[type] = byName;
            }
            MethodInfo found;
            if (byName.TryGetValue(name, out found))
            {
                return found;
            }
            found = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Declared))
                {
                    if (m.Name == name && m.GetParameters().Length == 0 && !m.IsGenericMethodDefinition)
                    {
                        found = m;
                        break;
                    }
                }
                if (found != null)
                {
                    break;
                }
            }
            byName[name] = found;
            return found;
        }

        /// <summary>
        /// The method of that name to call with value: one taking the value's type when a value is given,
        /// else one taking nothing; failing that, the other form.
        /// </summary>
        internal static MethodInfo FindMethod(Type type, string name, object value)
        {
            MethodInfo none = null;
            MethodInfo one = null;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Declared))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 && none == null)
                    {
                        none = m;
                    }
                    else if (ps.Length == 1 && one == null)
                    {
                        Type pt = ps[0].ParameterType;
                        bool fits = value == null || pt.IsInstanceOfType(value);
                        if (fits)
                        {
                            one = m;
                        }
                    }
                }
            }
            if (value != null)
            {
                return one ?? none;
            }
            return none ?? one;
        }

        /// <summary>Calls the method with value (or with no argument when it takes none); exceptions are logged.</summary>
        internal static object Invoke(MethodInfo m, object target, object value)
        {
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                object arg = value;
                if (arg == null && ps[0].ParameterType.IsValueType)
                {
                    arg = Activator.CreateInstance(ps[0].ParameterType);
                }
                args = new object[] { arg };
            }
            try
            {
                return m.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                EngineLoop.ReportException(e.InnerException ?? e);
                return null;
            }
        }

        /// <summary>Calls a life method (Awake, Start, Update ...) if the script has one.</summary>
        internal static object Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindNoArg(mb.GetType(), name);
            if (m == null)
            {
                return null;
            }
            return Invoke(m, mb, null);
        }

        internal static bool Has(MonoBehaviour mb, string name)
        {
            return FindNoArg(mb.GetType(), name) != null;
        }

        internal static void Awake(MonoBehaviour mb)
        {
            mb.awakened = true;
            Call(mb, "Awake");
        }

        internal static void Enable(MonoBehaviour mb)
        {
            if (mb.enabledCalled || mb.destroyed)
            {
                return;
            }
            mb.enabledCalled = true;
            Call(mb, "OnEnable");
        }

        internal static void Disable(MonoBehaviour mb)
        {
            if (!mb.enabledCalled)
            {
                return;
            }
            mb.enabledCalled = false;
            Call(mb, "OnDisable");
        }

        /// <summary>A component was just added: Awake and OnEnable if its object is active.</summary>
        internal static void OnAdded(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || !c.gameObject.activeInHierarchy)
            {
                return;
            }
            Awake(mb);
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy)
            {
                Enable(mb);
            }
        }

        internal static void EnabledChanged(Behaviour b, bool value)
        {
            MonoBehaviour mb = b as MonoBehaviour;
            if (mb == null)
            {
                return;
            }
            // Unlike OnAdded, this branch does not check activeInHierarchy, so enabling a script
            // on an inactive object runs Awake and OnEnable at once. Unity runs neither until the
            // object becomes active.
            if (value)
            {
                if (!mb.awakened)
                {
                    Awake(mb);
                }
                if (mb.enabled && !mb.destroyed)
                {
                    Enable(mb);
                }
            }
            else
            {
                Disable(mb);
            }
        }

        /// <summary>The activity of every object in the subtree, taken before a change.</summary>
        internal static List<KeyValuePair<GameObject, bool>> SnapshotActive(GameObject root)
        {
            List<KeyValuePair<GameObject, bool>> list = new List<KeyValuePair<GameObject, bool>>();
            Collect(root, list, null);
            return list;
        }

        /// <summary>The subtree with every object counted as inactive before (for new objects).</summary>
        internal static List<KeyValuePair<GameObject, bool>> SnapshotAsNew(GameObject root)
        {
            List<KeyValuePair<GameObject, bool>> list = new List<KeyValuePair<GameObject, bool>>();
            Collect(root, list, false);
            return list;
        }

        private static void Collect(GameObject go, List<KeyValuePair<GameObject, bool>> list, bool? forced)
        {
            list.Add(new KeyValuePair<GameObject, bool>(go, forced ?? go.activeInHierarchy));
            foreach (Transform child in go.transform.children)
            {
                Collect(child.gameObject, list, forced);
            }
        }

        /// <summary>Runs Awake/OnEnable on what became active and OnDisable on what became inactive.</summary>
        internal static void ApplyActiveChanges(List<KeyValuePair<GameObject, bool>> before)
        {
            foreach (KeyValuePair<GameObject, bool> pair in before)
            {
                GameObject go = pair.Key;
                if (go.destroyed)
                {
                    continue;
                }
                bool now = go.activeInHierarchy;
                if (now == pair.Value)
                {
                    continue;
                }
                foreach (Component c in go.components.ToArray())
                {
                    MonoBehaviour mb = c as MonoBehaviour;
                    if (mb == null || mb.destroyed)
                    {
                        continue;
                    }
                    if (now)
                    {
                        if (!go.activeInHierarchy)
                        {
                            break;
                        }
                        if (!mb.awakened)
                        {
                            Awake(mb);
                        }
                        if (mb.enabled && !mb.destroyed && go.activeInHierarchy)
                        {
                            Enable(mb);
                        }
                    }
                    else
                    {
                        Disable(mb);
                        CoroutineRunner.Stop(mb, co => true);
                    }
                }
            }
        }
    }

    /// <summary>SendMessage: calls a method by name on every script of an object.</summary>
    internal static class Messaging
    {
        /// <summary>Calls methodName on each script of an active object; true when some script had it.</summary>
        internal static bool Send(GameObject go, string methodName, object value)
        {
            if (go == null || go.destroyed || !go.activeInHierarchy)
            {
                return false;
            }
            bool received = false;
            foreach (Component c in go.components.ToArray())
            {
                MonoBehaviour mb = c as MonoBehaviour;
                if (mb == null || mb.destroyed)
                {
                    continue;
                }
                System.Reflection.MethodInfo m = Lifecycle.FindMethod(mb.GetType(), methodName, value);
                if (m == null)
                {
                    continue;
                }
                received = true;
                object result = Lifecycle.Invoke(m, mb, value);
                System.Collections.IEnumerator routine = result as System.Collections.IEnumerator;
                if (routine != null && go.activeInHierarchy)
                {
                    mb.StartCoroutine(routine);
                }
            }
            return received;
        }
    }
}
