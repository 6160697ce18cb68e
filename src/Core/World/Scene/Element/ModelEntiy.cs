using System;
using System.Collections;
using Assets.Scripts.Game;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Core.World.Scene.Element
{
    /// <summary>
    /// A model built from the prefab called name. Once loaded, obj is its root, its transforms can
    /// be reached by name through the indexer and anim plays its clips.
    /// </summary>
    public class ModelEntiy : Node
    {
        public string name;

        public GameObject obj;

        public ModelAnimation anim;

        private Color tintColor = Color.white;
        private bool hasTint;
        private bool destroyed;

        public ModelEntiy(string name)
        {
            this.name = name;
        }

        /// <summary>
        /// Builds the model and reports its root; with isAsync the build happens on the next frame.
        /// </summary>
        public void Load(Action<GameObject> callBack, bool isAsync)
        {
            if (obj != null)
            {
                if (callBack != null)
                {
                    callBack(obj);
                }
                return;
            }
            if (isAsync)
            {
                GameWorld.Instance.StartCoroutine(LoadNextFrame(callBack));
            }
            else
            {
                Build(callBack);
            }
        }

        /// <summary>
        /// Per-frame hook; the model has nothing to advance by itself.
        /// </summary>
        public void Update()
        {
        }

        /// <summary>
        /// Tints every renderer of the model (now, or once it is loaded).
        /// </summary>
        public void SetTintColor(Color color)
        {
            tintColor = color;
            hasTint = true;
            ApplyTint();
        }

        public void Destroy()
        {
            destroyed = true;
            if (obj != null)
            {
                Object.Destroy(obj);
                obj = null;
            }
            anim = null;
            transDict.Clear();
        }

        private IEnumerator LoadNextFrame(Action<GameObject> callBack)
        {
            yield return null;
            Build(callBack);
        }

        private void Build(Action<GameObject> callBack)
        {
            if (destroyed || obj != null)
            {
                return;
            }
            Object prefab = Resources.Load(name);
            GameObject go = prefab != null ? Object.Instantiate(prefab) as GameObject : null;
            if (go == null)
            {
                go = new GameObject();
            }
            go.name = name.Substring(name.LastIndexOf('/') + 1);
            obj = go;
            anim = new ModelAnimation(go.GetComponentInChildren<Animation>());
            transDict.Clear();
            Collect(go.transform);
            ApplyTint();
            if (callBack != null)
            {
                callBack(go);
            }
        }

        private void Collect(Transform t)
        {
            if (!transDict.ContainsKey(t.name))
            {
                transDict[t.name] = t;
            }
            for (int i = 0; i < t.childCount; i++)
            {
                Collect(t.GetChild(i));
            }
        }

        private void ApplyTint()
        {
            if (!hasTint || obj == null)
            {
                return;
            }
            foreach (Renderer renderer in obj.GetComponentsInChildren<Renderer>(true))
            {
                renderer.material.color = tintColor;
            }
        }
    }
}
