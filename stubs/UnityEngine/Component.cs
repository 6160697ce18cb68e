// Part of the stand-in for the Unity engine: Component and Behaviour, what hangs on a GameObject.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>A part of a GameObject; reaches its object, transform and sibling components.</summary>
    public class Component : Object
    {
        private GameObject owner;

        internal void Attach(GameObject go)
        {
            owner = go;
        }

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner == null ? null : owner.transform; }
        }

        /// <summary>The GameObject's name.</summary>
        public override string name
        {
            get { return owner == null ? base.name : owner.name; }
            set
            {
                if (owner != null)
                {
                    owner.name = value;
                }
                else
                {
                    base.name = value;
                }
            }
        }

        public string tag
        {
            get { return owner.tag; }
            set { owner.tag = value; }
        }

        public bool CompareTag(string value)
        {
            return owner.CompareTag(value);
        }

        public Component GetComponent(Type type)
        {
            return owner.GetComponent(type);
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public T[] GetComponents<T>()
        {
            return owner.GetComponents<T>();
        }

        public void GetComponents<T>(List<T> results)
        {
            owner.GetComponents(results);
        }

        public T GetComponentInChildren<T>()
        {
            return owner.GetComponentInChildren<T>();
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return owner.GetComponentInChildren<T>(includeInactive);
        }

        public T[] GetComponentsInChildren<T>()
        {
            return owner.GetComponentsInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return owner.GetComponentsInChildren<T>(includeInactive);
        }

        public void GetComponentsInChildren<T>(List<T> results)
        {
            owner.GetComponentsInChildren(results);
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            owner.GetComponentsInChildren(includeInactive, results);
        }

        public void SendMessage(string methodName)
        {
            owner.SendMessage(methodName);
        }

        public void SendMessage(string methodName, object value)
        {
            owner.SendMessage(methodName, value);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            owner.SendMessage(methodName, options);
        }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            owner.SendMessage(methodName, value, options);
        }

        public void BroadcastMessage(string methodName)
        {
            owner.BroadcastMessage(methodName);
        }

        public void BroadcastMessage(string methodName, object parameter)
        {
            owner.BroadcastMessage(methodName, parameter);
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            owner.BroadcastMessage(methodName, options);
        }

        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            owner.BroadcastMessage(methodName, parameter, options);
        }
    }

    /// <summary>A component that can be switched on and off.</summary>
    public class Behaviour : Component
    {
        private bool isEnabled = true;

        /// <summary>On/off; a MonoBehaviour gets OnEnable/OnDisable when this changes on an active object.</summary>
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value)
                {
                    return;
                }
                isEnabled = value;
                if (!destroyed && gameObject != null && gameObject.activeInHierarchy)
                {
                    Lifecycle.EnabledChanged(this, value);
                }
            }
        }

        internal void SetEnabledSilently(bool value)
        {
            isEnabled = value;
        }

        /// <summary>Enabled and on an active object.</summary>
        public bool isActiveAndEnabled
        {
            get { return isEnabled && !destroyed && gameObject != null && gameObject.activeInHierarchy; }
        }
    }
}
