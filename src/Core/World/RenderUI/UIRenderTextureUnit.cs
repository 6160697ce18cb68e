/*
 * Base class for one UI render texture. Build gives the unit a name and stores the load callback
 * before the subclass's OnBuild runs. Enable registers a render texture with RenderTextureManager,
 * using the sizes the subclass reports, and caches its texture. Disable hides the unit, runs
 * OnDisable and unregisters the texture. Subclasses supply behavior through the protected On*
 * hooks and the four size getters, and the public methods only forward to them.
 */
using UnityEngine;
using System;

namespace Assets.Scripts.Core.World.RenderUI
{
    public abstract class UIRenderTextureUnit
    {
        /// <summary>
        /// This counter is shared by all units and incremented on every Build, so each generated
        /// name gets its own suffix; for example, the first two builds get suffixes 0 and 1.
        /// </summary>
        public static int counter = 0;
        public Texture texture { get; private set; }
        private object mData = null;

        public object Data
        {
            get { return mData; }
            set
            {
                mData = value;
                // Every assignment to Data calls OnData immediately, including an assignment of
                // null.
                OnData();
            }
        }

        protected Action<UIRenderTextureUnit> OnLoad;

        private String name = String.Empty;

        //--------------------------------------------------------------
        public UIRenderTextureUnit()
        {
            this.texture = null;
        }
        //--------------------------------------------------------------
        public bool Build(String param, Action<UIRenderTextureUnit> callback)
        {
            // The name is the key passed to RenderTextureManager in Enable and Disable, so it must
            // be set before either of them runs.
            name = "uirendertextureunit_" + counter++;
            OnLoad = callback;
            return OnBuild(param);
        }
        //--------------------------------------------------------------
        public void Destroy()
        {
            OnDestroy();
        }
        //--------------------------------------------------------------
        public void Update()
        {
            OnUpdate();
        }
        //--------------------------------------------------------------
        public void LateUpdate()
        {
            OnLateUpdate();
        }

        public virtual void ReLife()
        {
        }
        //--------------------------------------------------------------
        public void Enable()
        {
            RenderTextureManager.Instance.Add(name, GetTexWidth(), GetTexHeight(), GetCameraWidth(), GetCameraHeight());
            var unit = RenderTextureManager.Instance.Get(name);
            // If the lookup returns null, texture keeps its previous value and OnEnable receives
            // null.
            if (unit != null)
            {
                this.texture = unit.texture;
            }

            OnEnable(unit);
            OnShow();
        }
        //--------------------------------------------------------------
        public void Disable()
        {
            OnHide();
            OnDisable();
            // OnHide and OnDisable run before the render texture is removed, so subclasses can
            // still use it while they hide and disable.
            RenderTextureManager.Instance.Remove(name);
            this.texture = null;
        }
        //--------------------------------------------------------------
        public void Show()
        {
            OnShow();
        }

        public void Hide()
        {
            OnHide();
        }

        //--------------------------------------------------------------
        protected virtual void OnData() { }
        //--------------------------------------------------------------
        protected abstract bool OnBuild(String param);
        protected abstract void OnDestroy();
        protected abstract void OnUpdate();
        protected abstract void OnLateUpdate();
        protected abstract void OnEnable(RenderTextureUnit rt);
        protected abstract void OnDisable();
        protected abstract void OnShow();
        protected abstract void OnHide();

        protected abstract int GetTexWidth();
        protected abstract int GetTexHeight();
        protected abstract float GetCameraWidth();
        protected abstract float GetCameraHeight();
    }
}
