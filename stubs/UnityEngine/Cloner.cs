// Part of the stand-in for the Unity engine: Instantiate, copying an object's hierarchy and script fields.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Copies GameObject hierarchies as Instantiate does: every object, transform and component; a
    /// script's serialized fields (public or [SerializeField], not [NonSerialized]) are copied, and
    /// references into the copied hierarchy point at the copies.
    /// </summary>
    internal static class Cloner
    {
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        private static readonly Assembly EngineAssembly = typeof(Object).Assembly;

        internal static Object Clone(Object original, Vector3 pos, Quaternion rot, bool setPos)
        {
            if (ReferenceEquals(original, null) || original.destroyed)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            GameObject srcGo = original as GameObject;
            if (srcGo == null && original is Component)
            {
                srcGo = ((Component)original).gameObject;
            }
            if (srcGo == null)
            {
                Object copy = CloneAsset(original);
                return copy;
            }

            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            List<KeyValuePair<Component, Component>> pairs = new List<KeyValuePair<Component, Component>>();
            GameObject clone = CloneTree(srcGo, map, pairs);
            foreach (KeyValuePair<Component, Component> pair in pairs)
            {
                CopyFields(pair.Key, pair.Value, map);
                Behaviour sb = pair.Key as Behaviour;
                if (sb != null)
                {
                    ((Behaviour)pair.Value).SetEnabledSilently(sb.enabled);
                }
            }
            clone.name = srcGo.name + "(Clone)";

            List<KeyValuePair<GameObject, bool>> before = Lifecycle.SnapshotAsNew(clone);
            clone.transform.SetParentSilently(null);
            if (setPos)
            {
                clone.transform.position = pos;
                clone.transform.rotation = rot;
            }
            Lifecycle.ApplyActiveChanges(before);

            if (original is GameObject)
            {
                return clone;
            }
            return (Object)map[original];
        }

        private static Object CloneAsset(Object original)
        {
            Object copy = original.MemberwiseCopy();
            copy.name = original.name + "(Clone)";
            return copy;
        }

        private static GameObject CloneTree(GameObject src, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            GameObject go = new GameObject(src.name, true);
            go.isAsset = false;
            go.SetActiveSilently(src.activeSelf);
            go.layer = src.layer;
            go.tag = src.tag;
            go.isPlaceholder = src.isPlaceholder;
            Transform st = src.transform;
            Transform t = go.transform;
            t.localPosition = st.localPosition;
            t.localRotation = st.localRotation;
            t.localScale = st.localScale;
            map[src] = go;
            map[st] = t;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed)
                {
                    continue;
                }
                Component nc = go.CreateComponent(c.GetType());
                map[c] = nc;
                pairs.Add(new KeyValuePair<Component, Component>(c, nc));
            }
            foreach (Transform child in st.children)
            {
                if (child.destroyed)
                {
                    continue;
                }
                GameObject cc = CloneTree(child.gameObject, map, pairs);
                cc.transform.SetParentSilently(t);
            }
            return go;
        }

        private static bool IsSerializedField(FieldInfo f, bool engineType)
        {
            if (f.IsStatic || f.IsLiteral || f.IsDefined(typeof(NonSerializedAttribute), false))
            {
                return false;
            }
            if (typeof(Delegate).IsAssignableFrom(f.FieldType) || f.FieldType.IsPointer)
            {
                return false;
            }
            if (engineType)
            {
                return true;
            }
            if (f.IsInitOnly)
            {
                return false;
            }
            return f.IsPublic || f.IsDefined(typeof(SerializeField), true);
        }

        private static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            for (Type t = src.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour)
                && t != typeof(Component) && t != typeof(Object) && t != typeof(object); t = t.BaseType)
            {
                bool engineType = t.Assembly == EngineAssembly;
                foreach (FieldInfo f in t.GetFields(Declared))
                {
                    if (!IsSerializedField(f, engineType))
                    {
                        continue;
                    }
                    bool skip;
                    object value = CloneValue(f.GetValue(src), map, 0, engineType, out skip);
                    if (!skip)
                    {
                        f.SetValue(dst, value);
                    }
                }
            }
        }

        private static object CloneValue(object value, Dictionary<object, object> map, int depth, bool engineType, out bool skip)
        {
            skip = false;
            // A null value stays null in this stub, even in a field whose type is a [Serializable]
            // class; Unity's serializer instead gives such a field a new instance on Instantiate.
            if (value == null)
            {
                return null;
            }
            Object o = value as Object;
            if (o != null)
            {
                object mapped;
                return map.TryGetValue(o, out mapped) ? mapped : o;
            }
            Type type = value.GetType();
            if (type.IsValueType || value is string || value is Type)
            {
                return value;
            }
            Array array = value as Array;
            if (array != null)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    bool s;
                    copy.SetValue(CloneValue(array.GetValue(i), map, depth + 1, engineType, out s), i);
                }
                return copy;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    bool s;
                    list.Add(CloneValue(item, map, depth + 1, engineType, out s));
                }
                return list;
            }
            if (engineType)
            {
                return value;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type) && depth < 8 && !(value is IDictionary))
            {
                // The copy is built from the value's own runtime type in this stub, so an object
                // of a derived class stays derived; Unity serializes a plain field by its declared
                // type, so there the copy loses the derived part.
                ConstructorInfo ctor = type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
                object copy = ctor != null ? ctor.Invoke(null) : RuntimeHelpers.GetUninitializedObject(type);
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(Declared))
                    {
                        if (!IsSerializedField(f, false))
                        {
                            continue;
                        }
                        bool s;
                        object v = CloneValue(f.GetValue(value), map, depth + 1, false, out s);
                        if (!s)
                        {
                            f.SetValue(copy, v);
                        }
                    }
                }
                return copy;
            }
            skip = true;
            return null;
        }
    }
}
