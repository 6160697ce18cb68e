using System;
using System.Collections;
using Assets.Scripts.Core.World.UI;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Core.World.RenderUI
{
    /// <summary>
    /// A particle effect shown inside the UI: a "UIEffect" node under the given parent into which
    /// Load puts one effect at a time (from the resource "Effect/&lt;name&gt;"; missing art gives
    /// an empty placeholder). Transform is that node, so callers can move the effect before or
    /// after loading. CustomDestroy removes the effect after a delay, Clear at once; the node
    /// stays for the next Load.
    /// </summary>
    public class UIEffect
    {
        private const string EffectPath = "Effect/";

        private readonly Transform mParent;
        private GameObject mNode;
        private GameObject mEffect;
        private int mLoadId;

        public UIEffect(Transform parent)
        {
            mParent = parent;
        }

        /// <summary>The node the effect sits in (made on first use).</summary>
        public Transform Transform
        {
            get { return Node.transform; }
        }

        /// <summary>The effect now shown, or null.</summary>
        public GameObject Effect
        {
            get { return mEffect; }
        }

        /// <summary>Shader render queue given to the effect.</summary>
        public int RenderQueue { get; private set; }

        /// <summary>Whether the queue is also forced onto the effect's child parts.</summary>
        public bool ForceSetChild { get; private set; }

        /// <summary>
        /// Render queue the parent's widgets draw at: the starting queue of the nearest UIPanel
        /// above the parent (3000, NGUI's default, when there is none).
        /// </summary>
        public int ParnetRenderQueue
        {
            get
            {
                UIPanel panel = mParent != null ? NGUITools.FindInParents<UIPanel>(mParent.gameObject) : null;
                return panel != null ? panel.startingRenderQueue : 3000;
            }
        }

        /// <summary>
        /// Shows the named effect in place of the current one, then hands it to callBack.
        /// </summary>
        public void Load(string name, Action<GameObject> callBack = null)
        {
            RemoveEffect();
            ++mLoadId;
            Object prefab = Resources.Load(EffectPath + name);
            GameObject effect = prefab != null ? Object.Instantiate(prefab) as GameObject : null;
            if (effect == null)
            {
                effect = new GameObject();
            }
            effect.name = name;
            effect.transform.SetParent(Node.transform, false);
            effect.layer = Node.layer;
            mEffect = effect;
            if (callBack != null)
            {
                callBack(effect);
            }
        }

        public void SetShaderRenderQueue(int renderQueue, bool force_set_child = true)
        {
            RenderQueue = renderQueue;
            ForceSetChild = force_set_child;
        }

        /// <summary>
        /// Removes the current effect after delay seconds (at once for 0). An effect loaded in
        /// the meantime is left alone.
        /// </summary>
        public void CustomDestroy(float delay)
        {
            if (mEffect == null)
            {
                return;
            }
            if (delay <= 0f || !mEffect.activeInHierarchy)
            {
                RemoveEffect();
                return;
            }
            DelegateCoroutine host = Node.GetComponent<DelegateCoroutine>();
            if (host == null)
            {
                host = Node.AddComponent<DelegateCoroutine>();
            }
            host.StartCoroutine(RemoveLater(mLoadId, delay));
        }

        /// <summary>Removes the current effect at once.</summary>
        public void Clear()
        {
            ++mLoadId;
            RemoveEffect();
        }

        private GameObject Node
        {
            get
            {
                if (mNode == null)
                {
                    mNode = new GameObject("UIEffect");
                    if (mParent != null)
                    {
                        mNode.transform.SetParent(mParent, false);
                        mNode.layer = mParent.gameObject.layer;
                    }
                }
                return mNode;
            }
        }

        private IEnumerator RemoveLater(int loadId, float delay)
        {
            yield return new WaitForSeconds(delay);
            if (loadId == mLoadId)
            {
                RemoveEffect();
            }
        }

        private void RemoveEffect()
        {
            if (mEffect != null)
            {
                Object.Destroy(mEffect);
            }
            mEffect = null;
        }
    }
}
