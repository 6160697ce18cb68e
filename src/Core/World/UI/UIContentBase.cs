/*
 * Wraps one root GameObject as a piece of UI content. Child objects and components are looked up
 * beneath that root through ComponentTool, and click handlers are attached through UIView.
 * SetActive switches the root on or off and then runs the OnShow or OnClose hook that subclasses
 * override.
 */
using System;
using UnityEngine;

namespace Assets.Scripts.Core.World.UI
{
    public class UIContentBase
    {
        protected GameObject m_ObjRoot = null;

        public UIContentBase(GameObject root)
        {
            if (null != root)
            {
                m_ObjRoot = root;
            }
        }

        protected T FindChildComponent<T>(string objName) where T : UnityEngine.Component
        {
            T component = ComponentTool.FindChildComponent<T>(objName, m_ObjRoot);
            return component;
        }

        protected GameObject FindChild(string objName)
        {
            return ComponentTool.FindChild(objName, m_ObjRoot);
        }

        protected void AddChildMouseClick(string name, EventHandler<EventArgs> action)
        {
            UIView.AddMouseClickEvent(FindChild(name), action);
        }

        protected void AddChildMouseClick(GameObject obj, EventHandler<EventArgs> action)
        {
            UIView.AddMouseClickEvent(obj, action);
        }

        public virtual void OnShow(object param = null)
        {
        }

        public virtual void OnClose(object param = null)
        {
        }

        public void SetActive(bool status)
        {
            m_ObjRoot.SetActive(status);
            // The hooks run after the root's active state has changed and always receive a null
            // param.
            if (status)
                OnShow();
            else
                OnClose();
        }
    }
}
