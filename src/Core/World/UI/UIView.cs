using System;
using System.Collections;
using Assets.Scripts.Core.World.View;
using Assets.Scripts.Game.UI.Event;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Core.World.UI
{
    /// <summary>
    /// A piece of UI built from a prefab (or wrapped around an existing object). Life cycle:
    /// Load (or setting ViewRoot) runs OnInitComponents once; Show sets Data (OnData), shows the
    /// root, then runs OnShow and OnAttachEvent; Hide runs OnHide and OnDetachEvent, hides the
    /// root and reports the close; Destroy runs OnDestroy and destroys the root.
    /// </summary>
    public class UIView : IView
    {
        private GameObject viewRoot;
        private bool isInit;
        private bool isShow;
        private object data;
        private Action<IView> onOpen;
        private Action<IView> onClose;
        private DelegateCoroutine coroutineHost;

        public UIView()
        {
        }

        /// <summary>
        /// Root object of the view. Setting a non-null root the first time runs OnInitComponents;
        /// later replacements keep the components found then.
        /// </summary>
        public GameObject ViewRoot
        {
            get { return viewRoot; }
            protected set
            {
                viewRoot = value;
                if (viewRoot != null && !isInit)
                {
                    isInit = true;
                    OnInitComponents();
                }
            }
        }

        /// <summary>
        /// True once the root object exists.
        /// </summary>
        public bool IsLoaded
        {
            get { return viewRoot != null; }
        }

        /// <summary>
        /// True between Show and Hide.
        /// </summary>
        public bool IsShow
        {
            get { return isShow; }
        }

        /// <summary>
        /// Whether the root object is active; setting it only switches the object on or off.
        /// </summary>
        public bool IsActive
        {
            get { return viewRoot != null && viewRoot.activeSelf; }
            set
            {
                if (viewRoot != null)
                {
                    viewRoot.SetActive(value);
                }
            }
        }

        public int ID { get; set; }

        public GameLayerType Layer { get; set; }

        /// <summary>
        /// Data given to the view; every assignment runs OnData.
        /// </summary>
        public object Data
        {
            get { return data; }
            set
            {
                data = value;
                OnData();
            }
        }

        /// <summary>
        /// Local position of the root.
        /// </summary>
        public Vector3 LocalPostion
        {
            get { return viewRoot != null ? viewRoot.transform.localPosition : Vector3.zero; }
            set
            {
                if (viewRoot != null)
                {
                    viewRoot.transform.localPosition = value;
                }
            }
        }

        /// <summary>
        /// Depth of the nearest UIPanel above the root (0 when there is none).
        /// </summary>
        public int ParnetRenderQueue
        {
            get
            {
                if (viewRoot == null)
                {
                    return 0;
                }
                Transform t = viewRoot.transform.parent;
                while (t != null)
                {
                    UIPanel panel = t.GetComponent<UIPanel>();
                    if (panel != null)
                    {
                        return panel.depth;
                    }
                    t = t.parent;
                }
                return 0;
            }
        }

        #region load

        /// <summary>
        /// Builds the view from the prefab at path (under Resources) and runs OnInitComponents.
        /// </summary>
        public void Load(string prefabName)
        {
            Load(prefabName, null);
        }

        /// <summary>
        /// Builds the view from the prefab at path, runs OnInitComponents, then reports the root.
        /// </summary>
        public void Load(string prefabName, Action<GameObject> callBack)
        {
            if (viewRoot == null)
            {
                Object prefab = Resources.Load(prefabName);
                GameObject go = prefab != null ? Object.Instantiate(prefab) as GameObject : null;
                if (go == null)
                {
                    go = new GameObject();
                }
                int slash = prefabName.LastIndexOf('/');
                go.name = slash >= 0 ? prefabName.Substring(slash + 1) : prefabName;
                ViewRoot = go;
            }
            if (callBack != null)
            {
                callBack(viewRoot);
            }
        }

        #endregion

        #region show and hide

        /// <summary>
        /// Shows the view under parent with the given data. onOpen runs once shown; onClose runs
        /// when it is hidden.
        /// </summary>
        public void Show(Transform parent, object data = null, Action<IView> onOpen = null, Action<IView> onClose = null)
        {
            if (viewRoot == null)
            {
                return;
            }
            if (parent != null)
            {
                SetParent(parent);
            }
            if (onOpen != null)
            {
                this.onOpen = onOpen;
            }
            if (onClose != null)
            {
                this.onClose = onClose;
            }
            // The root goes off while the data is set, so OnData never sees a view that is not
            // shown yet as active.
            if (!isShow)
            {
                viewRoot.SetActive(false);
            }
            Data = data;
            ShowRoot();
        }

        /// <summary>
        /// Shows the view again where it is, with the data it has.
        /// </summary>
        public void Show()
        {
            if (viewRoot == null)
            {
                return;
            }
            ShowRoot();
        }

        private void ShowRoot()
        {
            bool wasShown = isShow;
            isShow = true;
            viewRoot.SetActive(true);
            OnShow();
            if (!wasShown)
            {
                OnAttachEvent();
            }
            Action<IView> opened = onOpen;
            onOpen = null;
            if (opened != null)
            {
                opened(this);
            }
        }

        /// <summary>
        /// Hides the view: OnHide, OnDetachEvent, root off, then the close callback. A view that
        /// was never shown only turns its root off.
        /// </summary>
        public virtual void Hide()
        {
            if (!isShow)
            {
                if (viewRoot != null)
                {
                    viewRoot.SetActive(false);
                }
                return;
            }
            isShow = false;
            Action<IView> closed = onClose;
            onClose = null;
            OnHide();
            OnDetachEvent();
            if (viewRoot != null)
            {
                viewRoot.SetActive(false);
            }
            if (closed != null)
            {
                closed(this);
            }
        }

        /// <summary>
        /// Per-frame hook, called by the owning manager while the view is active.
        /// </summary>
        public virtual void Update()
        {
        }

        /// <summary>
        /// Hides the view if shown, runs OnDestroy and destroys the root; a later Load builds it
        /// again.
        /// </summary>
        public void Destroy()
        {
            if (isShow)
            {
                isShow = false;
                onClose = null;
                OnHide();
                OnDetachEvent();
            }
            onOpen = null;
            onClose = null;
            if (isInit)
            {
                isInit = false;
                OnDestroy();
            }
            if (viewRoot != null)
            {
                // Taken out of its layer at once; the object itself goes at the end of the frame.
                viewRoot.transform.SetParent(null, false);
                Object.Destroy(viewRoot);
                viewRoot = null;
            }
            coroutineHost = null;
        }

        /// <summary>
        /// Releases what the view holds; views that keep objects override it.
        /// </summary>
        public virtual void Clear()
        {
        }

        #endregion

        #region placement

        /// <summary>
        /// Puts the root under parent, keeping its local position, rotation and scale.
        /// </summary>
        public void SetParent(Transform parent)
        {
            if (viewRoot != null)
            {
                viewRoot.transform.SetParent(parent, false);
                if (parent != null)
                {
                    viewRoot.layer = parent.gameObject.layer;
                }
            }
        }

        /// <summary>
        /// Sets the depth of the panel on the root (adding one if it has none).
        /// </summary>
        public void SetLayer(int depth)
        {
            if (viewRoot == null)
            {
                return;
            }
            UIPanel panel = viewRoot.GetComponent<UIPanel>();
            if (panel == null)
            {
                panel = viewRoot.AddComponent<UIPanel>();
            }
            panel.depth = depth;
        }

        #endregion

        #region children

        protected GameObject FindChild(string name, GameObject parent = null)
        {
            return ComponentTool.FindChild(name, parent != null ? parent : viewRoot);
        }

        protected T FindChildComponent<T>(string name, GameObject parent = null) where T : Component
        {
            return ComponentTool.FindChildComponent<T>(name, parent != null ? parent : viewRoot);
        }

        /// <summary>
        /// Finds a component by a path relative to the root, such as "layer_gold/Label".
        /// </summary>
        protected T FindChildComponentByPath<T>(string path) where T : Component
        {
            if (viewRoot == null)
            {
                return null;
            }
            Transform child = viewRoot.transform.Find(path);
            return child != null ? child.GetComponent<T>() : null;
        }

        /// <summary>
        /// Component T on the root itself.
        /// </summary>
        protected T FindComponent<T>() where T : Component
        {
            return viewRoot != null ? viewRoot.GetComponent<T>() : null;
        }

        protected void AddChildMouseClickEvent(string name, EventHandler<EventArgs> handler)
        {
            AddMouseClickEvent(FindChild(name), handler);
        }

        #endregion

        #region mouse events

        /// <summary>
        /// Makes handler the click listener of go.
        /// </summary>
        public static void AddMouseClickEvent(GameObject go, EventHandler<EventArgs> handler)
        {
            SetMouseEvent<UIMouseClick>(go, handler);
        }

        public static void AddMousePressEvent(GameObject go, EventHandler<EventArgs> handler)
        {
            SetMouseEvent<UIMousePress>(go, handler);
        }

        public static void AddMouseDragEvent(GameObject go, EventHandler<EventArgs> handler)
        {
            SetMouseEvent<UIMouseDrag>(go, handler);
        }

        public static void AddMouseDoubleClickEvent(GameObject go, EventHandler<EventArgs> handler)
        {
            SetMouseEvent<UIMouseDoubleClick>(go, handler);
        }

        private static void SetMouseEvent<T>(GameObject go, EventHandler<EventArgs> handler) where T : UIMouseEvent
        {
            if (go == null)
            {
                return;
            }
            T mouseEvent = go.GetComponent<T>();
            if (mouseEvent == null)
            {
                mouseEvent = go.AddComponent<T>();
            }
            mouseEvent.MouseEvent = handler;
        }

        #endregion

        #region coroutines

        /// <summary>
        /// Runs a coroutine hosted on the root object.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (viewRoot == null)
            {
                return null;
            }
            if (coroutineHost == null)
            {
                coroutineHost = viewRoot.GetComponent<DelegateCoroutine>();
                if (coroutineHost == null)
                {
                    coroutineHost = viewRoot.AddComponent<DelegateCoroutine>();
                }
            }
            return coroutineHost.StartCoroutine(routine);
        }

        /// <summary>
        /// Stops the coroutines started through StartCoroutine and Invoke.
        /// </summary>
        public void StopAllCoroutines()
        {
            if (coroutineHost != null)
            {
                coroutineHost.StopAllCoroutines();
            }
        }

        /// <summary>
        /// Runs action after delay seconds (while the root stays active).
        /// </summary>
        protected void Invoke(Action action, float delay)
        {
            StartCoroutine(InvokeLater(action, delay));
        }

        private IEnumerator InvokeLater(Action action, float delay)
        {
            yield return new WaitForSeconds(delay);
            action();
        }

        #endregion

        #region hooks

        /// <summary>
        /// Runs once, when the root first exists: find children and hook buttons here.
        /// </summary>
        protected virtual void OnInitComponents()
        {
        }

        /// <summary>
        /// Runs each time Data is assigned.
        /// </summary>
        protected virtual void OnData()
        {
        }

        /// <summary>
        /// Runs each time the view is shown, after the root is active.
        /// </summary>
        protected virtual void OnShow()
        {
        }

        /// <summary>
        /// Runs after OnShow when the view goes from hidden to shown: subscribe here.
        /// </summary>
        protected virtual void OnAttachEvent()
        {
        }

        /// <summary>
        /// Runs first when the view is hidden.
        /// </summary>
        protected virtual void OnHide()
        {
        }

        /// <summary>
        /// Runs after OnHide: unsubscribe what OnAttachEvent subscribed.
        /// </summary>
        protected virtual void OnDetachEvent()
        {
        }

        /// <summary>
        /// Runs once when the view is destroyed, before its root goes.
        /// </summary>
        protected virtual void OnDestroy()
        {
        }

        #endregion
    }
}
