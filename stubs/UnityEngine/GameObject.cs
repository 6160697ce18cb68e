// Part of the stand-in for the Unity engine: GameObject, the node of the scene hierarchy.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>How SendMessage reacts when no method of that name is found.</summary>
    public enum SendMessageOptions
    {
        RequireReceiver = 0,
        DontRequireReceiver = 1
    }

    /// <summary>A node of the scene: a name, an active flag, a Transform and components.</summary>
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        private Transform ownTransform;
        private bool active = true;

        /// <summary>Set on a resource "prefab" (an asset, not part of the scene; it gets no life calls).</summary>
        internal bool isAsset;

        internal bool dontDestroyOnLoad;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, false)
        {
        }

        public GameObject(string name, params Type[] components) : this(name, false)
        {
            foreach (Type t in components)
            {
                AddComponent(t);
            }
        }

        internal GameObject(string name, bool asAsset)
        {
            this.name = name;
            isAsset = asAsset;
            ownTransform = new Transform();
            ownTransform.Attach(this);
            components.Add(ownTransform);
            if (!asAsset)
            {
                EngineLoop.AddRoot(this);
            }
        }

        /// <summary>
        /// True for a GameObject made from a prefab the game does not ship (or a child found on one):
        /// finding a child it lacks makes that child, and GetComponent&lt;T&gt;() adds a T when it has none.
        /// </summary>
        public bool isPlaceholder { get; internal set; }

        public Transform transform
        {
            get { return ownTransform; }
        }

        public GameObject gameObject
        {
            get { return this; }
        }

        /// <summary>
        /// Any int is stored as the layer; Unity only takes layers 0 to 31.
        /// </summary>
        public int layer { get; set; }

        /// <summary>
        /// Any string is taken as a tag and compared as plain text, so no tag is ever undefined;
        /// Unity throws when a tag that is not in its tag list is set.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool activeSelf
        {
            get { return active; }
        }

        /// <summary>True when this object and all its parents are active (never for an asset).</summary>
        public bool activeInHierarchy
        {
            get
            {
                if (!active || destroyed)
                {
                    return false;
                }
                Transform p = ownTransform.parent;
                if (p == null)
                {
                    return !isAsset;
                }
                return p.gameObject.activeInHierarchy;
            }
        }

        public bool CompareTag(string value)
        {
            return tag == value;
        }

        /// <summary>Activates or deactivates the object; OnEnable/OnDisable run on what changes.</summary>
        public void SetActive(bool value)
        {
            if (active == value || destroyed)
            {
                return;
            }
            List<KeyValuePair<GameObject, bool>> before = Lifecycle.SnapshotActive(this);
            active = value;
            Lifecycle.ApplyActiveChanges(before);
        }

        internal void SetActiveSilently(bool value)
        {
            active = value;
        }

        // ---- components ----

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        /// <summary>Adds a component of the type; Awake (and OnEnable) run at once when the object is active.</summary>
        public Component AddComponent(Type componentType)
        {
            if (destroyed)
            {
                return null;
            }
            Component c = CreateComponent(componentType);
            Lifecycle.OnAdded(c);
            return c;
        }

        internal Component CreateComponent(Type componentType)
        {
            if (componentType == typeof(Transform))
            {
                return ownTransform;
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c.Attach(this);
            components.Add(c);
            if (c is MonoBehaviour)
            {
                EngineLoop.Register((MonoBehaviour)c);
            }
            return c;
        }

        internal Component GetComponentNoAdd(Type type)
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c))
                {
                    return c;
                }
            }
            return null;
        }

        /// <summary>The first component of the type; on a placeholder a missing concrete component is added.</summary>
        public Component GetComponent(Type type)
        {
            Component c = GetComponentNoAdd(type);
            // Unity's GetComponent never adds a component and gives null when none matches; only a
            // placeholder behaves otherwise here.
            if (c == null && isPlaceholder && !destroyed && typeof(Component).IsAssignableFrom(type)
                && !type.IsAbstract && !type.IsInterface)
            {
                c = AddComponent(type);
            }
            return c;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public T[] GetComponents<T>()
        {
            List<T> list = new List<T>();
            GetComponents(list);
            return list.ToArray();
        }

        public void GetComponents<T>(List<T> results)
        {
            results.Clear();
            foreach (Component c in components)
            {
                if (!c.destroyed && c is T)
                {
                    results.Add((T)(object)c);
                }
            }
        }

        internal void CollectOwn(Type type, List<Component> list)
        {
            foreach (Component c in components)
            {
                if (!c.destroyed && type.IsInstanceOfType(c))
                {
                    list.Add(c);
                }
            }
        }

        /// <summary>
        /// The first component of the type on this object or below (active objects only unless
        /// includeInactive); on a placeholder that has none below, as GetComponent, one added to itself.
        /// </summary>
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            Component c = FindInChildren(type, includeInactive);
            // This adding has no Unity counterpart either; there the search just gives null.
            if (c == null && isPlaceholder && (includeInactive || activeInHierarchy))
            {
                c = GetComponent(type);
            }
            return c;
        }

        private Component FindInChildren(Type type, bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return null;
            }
            Component c = GetComponentNoAdd(type);
            if (c != null)
            {
                return c;
            }
            foreach (Transform child in ownTransform.children)
            {
                c = child.gameObject.FindInChildren(type, includeInactive);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        public T GetComponentInChildren<T>()
        {
            return (T)(object)GetComponentInChildren(typeof(T), false);
        }

        public T GetComponentInChildren<T>(bool includeInactive)
        {
            return (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        }

        internal void CollectInChildren(Type type, bool includeInactive, List<Component> list)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                return;
            }
            CollectOwn(type, list);
            foreach (Transform child in ownTransform.children.ToArray())
            {
                child.gameObject.CollectInChildren(type, includeInactive, list);
            }
        }

        public T[] GetComponentsInChildren<T>()
        {
            return GetComponentsInChildren<T>(false);
        }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            GetComponentsInChildren(includeInactive, list);
            return list.ToArray();
        }

        public void GetComponentsInChildren<T>(List<T> results)
        {
            GetComponentsInChildren(false, results);
        }

        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            List<Component> list = new List<Component>();
            CollectInChildren(typeof(T), includeInactive, list);
            results.Clear();
            foreach (Component c in list)
            {
                results.Add((T)(object)c);
            }
        }

        // ---- messages ----

        /// <summary>Calls the named method on every MonoBehaviour of this object (any access level).</summary>
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = Messaging.Send(this, methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
            }
        }

        public void SendMessage(string methodName)
        {
            SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, object value)
        {
            SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        }

        public void SendMessage(string methodName, SendMessageOptions options)
        {
            SendMessage(methodName, null, options);
        }

        /// <summary>Calls the named method on every MonoBehaviour of this object and of its active children.</summary>
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool received = Broadcast(methodName, parameter);
            if (!received && options == SendMessageOptions.RequireReceiver)
            {
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver! (" + name + ")");
            }
        }

        private bool Broadcast(string methodName, object parameter)
        {
            if (destroyed || !activeInHierarchy)
            {
                return false;
            }
            bool received = Messaging.Send(this, methodName, parameter);
            foreach (Transform child in ownTransform.children.ToArray())
            {
                received |= child.gameObject.Broadcast(methodName, parameter);
            }
            return received;
        }

        public void BroadcastMessage(string methodName)
        {
            BroadcastMessage(methodName, null, SendMessageOptions.RequireReceiver);
        }

        public void BroadcastMessage(string methodName, object parameter)
        {
            BroadcastMessage(methodName, parameter, SendMessageOptions.RequireReceiver);
        }

        public void BroadcastMessage(string methodName, SendMessageOptions options)
        {
            BroadcastMessage(methodName, null, options);
        }

        // ---- finding ----

        /// <summary>
        /// Finds an active object by name anywhere in the scene, or by path "a/b/c" from a root
        /// ("/a/b" only from a root).
        /// </summary>
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            if (name.IndexOf('/') >= 0)
            {
                bool fromRoot = name.StartsWith("/");
                string path = name.TrimStart('/');
                int slash = path.IndexOf('/');
                string first = slash < 0 ? path : path.Substring(0, slash);
                string rest = slash < 0 ? null : path.Substring(slash + 1);
                foreach (GameObject root in EngineLoop.RootList())
                {
                    if (root.name == first && root.activeInHierarchy)
                    {
                        Transform t = rest == null ? root.transform : root.transform.Find(rest);
                        if (t != null && t.gameObject.activeInHierarchy)
                        {
                            return t.gameObject;
                        }
                    }
                }
                if (fromRoot)
                {
                    return null;
                }
                foreach (GameObject go in EngineLoop.AllSceneObjects())
                {
                    if (go.activeInHierarchy && go.name == first && go.transform.parent != null)
                    {
                        Transform t = rest == null ? go.transform : go.transform.Find(rest);
                        if (t != null && t.gameObject.activeInHierarchy)
                        {
                            return t.gameObject;
                        }
                    }
                }
                return null;
            }
            foreach (GameObject go in EngineLoop.AllSceneObjects())
            {
                if (go.activeInHierarchy && go.name == name)
                {
                    return go;
                }
            }
            return null;
        }

        /// <summary>Every active object with the tag.</summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // An unknown tag gives an empty array here, whereas Unity throws for a tag that is not
            // defined.
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in EngineLoop.AllSceneObjects())
            {
                if (go.activeInHierarchy && go.tag == tag)
                {
                    list.Add(go);
                }
            }
            return list.ToArray();
        }
    }
}
