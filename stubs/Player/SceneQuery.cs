// Stands in for the Unity player (host): finds scene objects the way a user names them and what touches they take.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace UnityPlayer
{
    /// <summary>
    /// Finds active scene objects by name or path without changing the scene (no placeholder
    /// children are made, no component is added), and tells which touch messages an object's
    /// scripts listen to.
    /// </summary>
    public static class SceneQuery
    {
        private const BindingFlags Declared = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        private static readonly Dictionary<string, bool> handlerCache = new Dictionary<string, bool>();

        /// <summary>
        /// The object named by a path from a root ("UIRoot/WindowLayer/WindowSettings/BtnClose"; a
        /// leading "/" allows only that), a path starting at any object ("WindowSettings/BtnClose"),
        /// or a bare name: the first active object of that name, depth first from the roots.
        /// Null when nothing active matches. A part after the first may be "name#n": the n-th (from 1)
        /// active child of that name, for repeated items ("Face_Menus/Grid/UIMenuItem#3/Background").
        /// </summary>
        public static GameObject Find(string nameOrPath)
        {
            if (string.IsNullOrEmpty(nameOrPath))
            {
                return null;
            }
            bool fromRoot = nameOrPath.StartsWith("/");
            string[] parts = nameOrPath.Trim('/').Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0)
            {
                return null;
            }
            foreach (GameObject root in EngineLoop.Roots)
            {
                if (IsLive(root) && root.name == parts[0])
                {
                    GameObject found = Descend(root, parts, 1);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            if (fromRoot)
            {
                return null;
            }
            foreach (GameObject go in ActiveObjects())
            {
                if (go.name == parts[0])
                {
                    GameObject found = Descend(go, parts, 1);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }

        /// <summary>Every active scene object, depth first from the roots in creation order.</summary>
        public static List<GameObject> ActiveObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject root in EngineLoop.Roots)
            {
                Collect(root, all);
            }
            return all;
        }

        /// <summary>The object's path from its root, names joined by "/".</summary>
        public static string PathOf(GameObject go)
        {
            if (go == null)
            {
                return string.Empty;
            }
            string path = go.name;
            for (Transform t = go.transform.parent; t != null; t = t.parent)
            {
                path = t.name + "/" + path;
            }
            return path;
        }

        /// <summary>Active children of a transform, in order.</summary>
        public static List<GameObject> ActiveChildren(Transform t)
        {
            List<GameObject> list = new List<GameObject>();
            for (int i = 0; i < t.childCount; i++)
            {
                GameObject child = t.GetChild(i).gameObject;
                if (IsLive(child))
                {
                    list.Add(child);
                }
            }
            return list;
        }

        /// <summary>The first component of the type the object has (never adds one, even on a placeholder).</summary>
        public static T Own<T>(GameObject go) where T : Component
        {
            T[] all = go.GetComponents<T>();
            return all.Length > 0 ? all[0] : null;
        }

        /// <summary>True when a script on the object has a method of that name taking at most one argument.</summary>
        public static bool Listens(GameObject go, string message)
        {
            foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
            {
                if (mb != null && TypeListens(mb.GetType(), message))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The object a touch on go lands on: go or its nearest parent whose scripts listen to the
        /// first message, else to the next message, and so on (as a touch on a button's label hits
        /// the button's hit area); go itself when none listens.
        /// </summary>
        public static GameObject TouchTarget(GameObject go, params string[] messages)
        {
            foreach (string m in messages)
            {
                for (Transform t = go.transform; t != null; t = t.parent)
                {
                    if (Listens(t.gameObject, m))
                    {
                        return t.gameObject;
                    }
                }
            }
            return go;
        }

        /// <summary>False when the object has a hit area (Collider) that is switched off, so touches pass it by.</summary>
        public static bool TakesTouches(GameObject go)
        {
            Collider col = Own<Collider>(go);
            return col == null || col.enabled;
        }

        private static bool TypeListens(Type type, string message)
        {
            string key = type.FullName + "::" + message;
            bool result;
            if (handlerCache.TryGetValue(key, out result))
            {
                return result;
            }
            result = false;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(Declared))
                {
                    if (m.Name == message && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
                    {
                        result = true;
                        break;
                    }
                }
                if (result)
                {
                    break;
                }
            }
            handlerCache[key] = result;
            return result;
        }

        private static bool IsLive(GameObject go)
        {
            return go != null && go.activeInHierarchy;
        }

        private static void Collect(GameObject go, List<GameObject> all)
        {
            if (!IsLive(go))
            {
                return;
            }
            all.Add(go);
            foreach (GameObject child in ActiveChildren(go.transform))
            {
                Collect(child, all);
            }
        }

        /// <summary>Follows parts[index..] down the active children (trying each child of a repeated name).</summary>
        private static GameObject Descend(GameObject from, string[] parts, int index)
        {
            if (index >= parts.Length)
            {
                return from;
            }
            string name = parts[index];
            int nth;
            int hash = name.LastIndexOf('#');
            if (hash > 0 && int.TryParse(name.Substring(hash + 1), out nth))
            {
                name = name.Substring(0, hash);
            }
            else
            {
                nth = 0;
            }
            int seen = 0;
            foreach (GameObject child in ActiveChildren(from.transform))
            {
                if (child.name == name && (nth == 0 || ++seen == nth))
                {
                    GameObject found = Descend(child, parts, index + 1);
                    if (found != null)
                    {
                        return found;
                    }
                }
            }
            return null;
        }
    }
}
