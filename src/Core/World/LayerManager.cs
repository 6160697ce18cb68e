using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Base;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Core.World
{
    /// <summary>
    /// Owns the UI root and one container per GameLayerType under it (named after the layer,
    /// ordered by the layer value), plus the cameras of the 3d scenes. Views are parented to these
    /// containers.
    /// </summary>
    public class LayerManager : BaseManager
    {
        /// <summary>
        /// Design resolution of the UI.
        /// </summary>
        public int originalWidth = 640;
        public int originalHeight = 1136;

        /// <summary>
        /// Panel depth between two layers, so a layer's views stay above the layer below.
        /// </summary>
        private const int LayerDepthStep = 100;

        private GameObject uiRoot;
        private Dictionary<GameLayerType, Transform> containers = new Dictionary<GameLayerType, Transform>();
        private int screenWidth;
        private int lastScreenWidth = -1;
        private int lastScreenHeight = -1;

        public static LayerManager Instance
        {
            get { return SingletonProvider<LayerManager>.Instance; }
        }

        /// <summary>
        /// Camera of the main 3d scene.
        /// </summary>
        public Camera Main3dCamera { get; private set; }

        /// <summary>
        /// Camera of the 3d scenes shown inside the UI; off until such a scene loads.
        /// </summary>
        public Camera UI3dCamera { get; private set; }

        /// <summary>
        /// Width of the screen in UI units: the design height is kept, the width follows the
        /// screen's aspect (never narrower than the design width).
        /// </summary>
        public int ScreenWidth
        {
            get
            {
                UpdateScreenSize();
                return screenWidth;
            }
        }

        public override void Init()
        {
            if (uiRoot != null)
            {
                return;
            }
            uiRoot = new GameObject("UIRoot");
            Object.DontDestroyOnLoad(uiRoot);
            foreach (GameLayerType layer in Enum.GetValues(typeof(GameLayerType)))
            {
                GameObject container = new GameObject(layer.ToString());
                container.transform.SetParent(uiRoot.transform, false);
                UIPanel panel = container.AddComponent<UIPanel>();
                panel.depth = (int)layer * LayerDepthStep;
                containers[layer] = container.transform;
            }

            GameObject mainCamera = new GameObject("Main3dCamera");
            mainCamera.transform.SetParent(uiRoot.transform, false);
            Main3dCamera = mainCamera.AddComponent<Camera>();

            GameObject uiCamera = new GameObject("UI3dCamera");
            uiCamera.transform.SetParent(uiRoot.transform, false);
            UI3dCamera = uiCamera.AddComponent<Camera>();
            uiCamera.SetActive(false);

            UpdateScreenSize();
        }

        /// <summary>
        /// Follows screen size changes.
        /// </summary>
        public override void Update()
        {
            UpdateScreenSize();
        }

        /// <summary>
        /// The container of a layer (the UI root is made on first use).
        /// </summary>
        public Transform GetLayerContainer(GameLayerType layer)
        {
            Init();
            Transform container;
            containers.TryGetValue(layer, out container);
            return container;
        }

        /// <summary>
        /// Sets a panel's depth.
        /// </summary>
        public void SetPanelDepth(UIPanel panel, int depth)
        {
            if (panel != null)
            {
                panel.depth = depth;
            }
        }

        /// <summary>
        /// Destroys everything under the layer containers. An object named in keep with false is
        /// left in place; with true it goes like the rest.
        /// </summary>
        public void Clean(Dictionary<string, bool> keep)
        {
            foreach (Transform container in containers.Values)
            {
                List<GameObject> doomed = new List<GameObject>();
                for (int i = 0; i < container.childCount; i++)
                {
                    GameObject child = container.GetChild(i).gameObject;
                    bool destroy;
                    if (keep != null && keep.TryGetValue(child.name, out destroy) && !destroy)
                    {
                        continue;
                    }
                    doomed.Add(child);
                }
                foreach (GameObject child in doomed)
                {
                    child.transform.SetParent(null, false);
                    Object.Destroy(child);
                }
            }
        }

        /// <summary>
        /// Destroys the UI root with every layer.
        /// </summary>
        public override void Destroy()
        {
            if (uiRoot != null)
            {
                Object.Destroy(uiRoot);
                uiRoot = null;
            }
            containers.Clear();
            Main3dCamera = null;
            UI3dCamera = null;
        }

        private void UpdateScreenSize()
        {
            if (Screen.width == lastScreenWidth && Screen.height == lastScreenHeight)
            {
                return;
            }
            lastScreenWidth = Screen.width;
            lastScreenHeight = Screen.height;
            if (lastScreenWidth <= 0 || lastScreenHeight <= 0)
            {
                screenWidth = originalWidth;
                return;
            }
            int width = Mathf.RoundToInt((float)lastScreenWidth * originalHeight / lastScreenHeight);
            screenWidth = Math.Max(width, originalWidth);
        }
    }
}
