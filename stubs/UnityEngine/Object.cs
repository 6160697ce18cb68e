// Part of the stand-in for the Unity engine: the base of every engine object.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>Base of every engine object: a name, and a life that ends with Destroy.</summary>
    public class Object
    {
        private static int nextInstanceId = 1;

        private string objectName = string.Empty;
        private int instanceId;

        /// <summary>Set once the object has been destroyed; it then compares equal to null.</summary>
        internal bool destroyed;

        /// <summary>Set while a Destroy of this object waits for the end of the frame.</summary>
        internal bool destroyPending;

        public Object()
        {
            instanceId = nextInstanceId++;
        }

        /// <summary>The object's name (a component shares its GameObject's name).</summary>
        public virtual string name
        {
            get { return objectName; }
            set { objectName = value ?? string.Empty; }
        }

        /// <summary>A field-by-field copy with its own id (Instantiate of a non-GameObject asset).</summary>
        internal Object MemberwiseCopy()
        {
            Object copy = (Object)MemberwiseClone();
            copy.instanceId = nextInstanceId++;
            copy.destroyed = false;
            copy.destroyPending = false;
            return copy;
        }

        public int GetInstanceID()
        {
            return instanceId;
        }

        public override int GetHashCode()
        {
            return instanceId;
        }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (o == null && other != null)
            {
                return false;
            }
            return Compare(this, o);
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }

        private static bool IsAlive(Object o)
        {
            return !ReferenceEquals(o, null) && !o.destroyed;
        }

        private static bool Compare(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null);
            bool bNull = ReferenceEquals(b, null);
            if (aNull && bNull)
            {
                return true;
            }
            if (bNull)
            {
                return !IsAlive(a);
            }
            if (aNull)
            {
                return !IsAlive(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator ==(Object a, Object b)
        {
            return Compare(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !Compare(a, b);
        }

        /// <summary>True while the object exists (not null and not destroyed).</summary>
        public static implicit operator bool(Object o)
        {
            return IsAlive(o);
        }

        /// <summary>Destroys the object at the end of the frame (or after t seconds).</summary>
        public static void Destroy(Object obj, float t)
        {
            if (!IsAlive(obj))
            {
                return;
            }
            EngineLoop.ScheduleDestroy(obj, t);
        }

        public static void Destroy(Object obj)
        {
            Destroy(obj, 0f);
        }

        /// <summary>Destroys the object at once.</summary>
        public static void DestroyImmediate(Object obj, bool allowDestroyingAssets)
        {
            if (!IsAlive(obj))
            {
                return;
            }
            EngineLoop.DestroyNow(obj);
        }

        public static void DestroyImmediate(Object obj)
        {
            DestroyImmediate(obj, false);
        }

        /// <summary>Keeps the object (a root GameObject) when scenes change; scenes are not loaded here, so it only marks it.</summary>
        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component)
            {
                go = ((Component)target).gameObject;
            }
            if (go != null)
            {
                go.transform.root.gameObject.dontDestroyOnLoad = true;
            }
        }

        /// <summary>Copies a GameObject (with its whole hierarchy) or a component's GameObject; returns the copy.</summary>
        public static Object Instantiate(Object original)
        {
            return Cloner.Clone(original, Vector3.zero, Quaternion.identity, false);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            return Cloner.Clone(original, position, rotation, true);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Instantiate((Object)original);
        }
    }
}
