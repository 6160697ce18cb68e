using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.World.Scene;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Core.World.View;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Core.World
{
    /// <summary>
    /// Full-screen scenes on the scene layer, one at a time: setting CurrentScene opens that scene
    /// and hides the one before. Also drives the loading screen (tip text and a progress bar that
    /// moves to each requested value over the requested time, then runs that request's callback)
    /// and the waiting overlay.
    /// </summary>
    public class SceneManager : SceneNavigator
    {
        /// <summary>
        /// Scene ids as ViewFactory registers them.
        /// </summary>
        public static class SCENE_TYPE
        {
            public const int LOGIN = 1;
            public const int HOME = 2;
            public const int PLANETS = 4;
        }

        public static class SceneType
        {
            public const int Login = SCENE_TYPE.LOGIN;
            public const int Home = SCENE_TYPE.HOME;
            public const int Planets = SCENE_TYPE.PLANETS;
        }

        private const string LoadingPrefab = "Common/Loading";
        private const string WaitingPrefab = "Common/Waiting";

        /// <summary>
        /// One requested move of the loading bar.
        /// </summary>
        private class ProgressStep
        {
            public float target;
            public float duration;
            public Action onComplete;
        }

        private GameObject loadingRoot;
        private UILabel loadingTip;
        private UISlider loadingBar;
        private float loadingProgress;
        private bool loadingAutoHide;
        private float stepStart;
        private float stepTime;
        private Queue<ProgressStep> progressSteps = new Queue<ProgressStep>();

        private GameObject waitingRoot;
        private float waitingTimeout;
        private float waitingTime;
        private Action<object> onWaitingTimeout;

        private Main3dScene curMain3DScene;

        public static SceneManager Instance
        {
            get { return SingletonProvider<SceneManager>.Instance; }
        }

        /// <summary>
        /// Id of the current scene (-1 when none); setting it opens that scene.
        /// </summary>
        public int CurrentScene
        {
            get { return CurrentView; }
            set { CurrentView = value; }
        }

        /// <summary>
        /// The main 3d scene, made on first use.
        /// </summary>
        public Main3dScene CurMain3DScene
        {
            get
            {
                if (curMain3DScene == null)
                {
                    curMain3DScene = new Main3dScene();
                }
                return curMain3DScene;
            }
        }

        public bool IsShowLoading
        {
            get { return loadingRoot != null && loadingRoot.activeSelf; }
        }

        public void Init()
        {
        }

        /// <summary>
        /// Registers a scene class and its prefab path under id, on the scene layer.
        /// </summary>
        public void RegistScene<T>(int id, string prefabName) where T : UIWindow, new()
        {
            RegistView(id, typeof(T), prefabName, GameLayerType.SceneLayer, false);
        }

        /// <summary>
        /// The scene registered under id (made, not yet loaded, if it never opened).
        /// </summary>
        public UIWindow GetScene(int id)
        {
            return GetView(id) as UIWindow;
        }

        public void HideScene(int id)
        {
            HideView(id, false, false);
        }

        /// <summary>
        /// Updates the open scenes, the loading bar and the waiting overlay's timeout.
        /// </summary>
        public override void Update()
        {
            base.Update();
            UpdateProgress(Time.deltaTime);
            UpdateWaiting(Time.deltaTime);
        }

        /// <summary>
        /// Destroys every scene and forgets every registration (ViewFactory registers again).
        /// </summary>
        public void Reset()
        {
            foreach (ViewData viewData in ViewMap.Values)
            {
                IView view = viewData.Content as IView;
                if (view != null)
                {
                    view.Destroy();
                }
            }
            ViewMap.Clear();
            ActiveViews.Clear();
            InActiveViews.Clear();
            ExcludeViews.Clear();
        }

        /// <summary>
        /// Reset plus the loading screen and the waiting overlay.
        /// </summary>
        public void Destroy()
        {
            Reset();
            if (loadingRoot != null)
            {
                Object.Destroy(loadingRoot);
                loadingRoot = null;
            }
            if (waitingRoot != null)
            {
                Object.Destroy(waitingRoot);
                waitingRoot = null;
            }
            progressSteps.Clear();
            onWaitingTimeout = null;
        }

        #region loading

        /// <summary>
        /// Shows the loading screen with a tip and a starting progress. With autoHide the screen
        /// hides itself when the bar reaches 1; fadeTime is how long the bar takes to move to
        /// progress from where it stands; showProgress shows or hides the bar; showMask keeps the
        /// current scene visible behind the screen (otherwise the scene layer is hidden).
        /// </summary>
        public void ShowLoading(bool showMask = false, string tip = "", float progress = 0f, bool autoHide = false, float fadeTime = 0.5f, bool showProgress = true)
        {
            EnsureLoading();
            loadingRoot.SetActive(true);
            loadingAutoHide = autoHide;
            loadingTip.text = tip ?? string.Empty;
            loadingBar.gameObject.SetActive(showProgress);
            Transform sceneLayer = LayerManager.Instance.GetLayerContainer(GameLayerType.SceneLayer);
            if (sceneLayer != null)
            {
                sceneLayer.gameObject.SetActive(showMask);
            }
            if (fadeTime > 0f && progress > loadingProgress)
            {
                UpdateLoadingProgress(progress, null, fadeTime);
            }
            else
            {
                SetProgress(progress);
            }
        }

        /// <summary>
        /// Moves the bar to progress over duration seconds, then runs onComplete. Requests queue
        /// up: each starts when the one before has finished.
        /// </summary>
        public void UpdateLoadingProgress(float progress, Action onComplete, float duration)
        {
            ProgressStep step = new ProgressStep();
            step.target = Mathf.Clamp01(progress);
            step.duration = duration;
            step.onComplete = onComplete;
            progressSteps.Enqueue(step);
            if (progressSteps.Count == 1)
            {
                stepStart = loadingProgress;
                stepTime = 0f;
                UpdateProgress(0f);
            }
        }

        public void UpdateLoadingTip(string tip)
        {
            EnsureLoading();
            loadingTip.text = tip ?? string.Empty;
        }

        /// <summary>
        /// Hides the loading screen and shows the scene layer again. Queued progress requests
        /// still finish and run their callbacks.
        /// </summary>
        public void HideLoading()
        {
            if (loadingRoot != null)
            {
                loadingRoot.SetActive(false);
            }
            Transform sceneLayer = LayerManager.Instance.GetLayerContainer(GameLayerType.SceneLayer);
            if (sceneLayer != null)
            {
                sceneLayer.gameObject.SetActive(true);
            }
        }

        private void EnsureLoading()
        {
            if (loadingRoot != null)
            {
                return;
            }
            loadingRoot = BuildOverlay(LoadingPrefab);
            loadingTip = ComponentTool.FindChildComponent<UILabel>("Label_Tip", loadingRoot);
            loadingBar = ComponentTool.FindChildComponent<UISlider>("Slider_Progress", loadingRoot);
            loadingRoot.SetActive(false);
            SetProgress(loadingProgress);
        }

        private void SetProgress(float progress)
        {
            loadingProgress = Mathf.Clamp01(progress);
            if (loadingBar != null)
            {
                loadingBar.value = loadingProgress;
            }
        }

        private void UpdateProgress(float deltaTime)
        {
            // Finished steps run their callbacks in order; a callback may queue more steps.
            while (progressSteps.Count > 0)
            {
                ProgressStep step = progressSteps.Peek();
                stepTime += deltaTime;
                deltaTime = 0f;
                if (step.duration > 0f && stepTime < step.duration)
                {
                    SetProgress(Mathf.Lerp(stepStart, step.target, stepTime / step.duration));
                    return;
                }
                SetProgress(step.target);
                progressSteps.Dequeue();
                stepStart = loadingProgress;
                stepTime = 0f;
                if (loadingAutoHide && loadingProgress >= 1f)
                {
                    HideLoading();
                }
                if (step.onComplete != null)
                {
                    step.onComplete();
                }
            }
        }

        #endregion

        #region waiting

        /// <summary>
        /// Shows the waiting overlay (which blocks touches); after timeout seconds without
        /// HideWaiting, onTimeout runs with the seconds waited.
        /// </summary>
        public void ShowWaiting(float timeout, Action<object> onTimeout)
        {
            if (waitingRoot == null)
            {
                waitingRoot = BuildOverlay(WaitingPrefab);
            }
            waitingRoot.SetActive(true);
            waitingTimeout = timeout;
            waitingTime = 0f;
            onWaitingTimeout = onTimeout;
        }

        public void HideWaiting()
        {
            if (waitingRoot != null)
            {
                waitingRoot.SetActive(false);
            }
            onWaitingTimeout = null;
        }

        private void UpdateWaiting(float deltaTime)
        {
            if (waitingRoot == null || !waitingRoot.activeSelf || onWaitingTimeout == null)
            {
                return;
            }
            waitingTime += deltaTime;
            if (waitingTime >= waitingTimeout)
            {
                Action<object> timeout = onWaitingTimeout;
                onWaitingTimeout = null;
                timeout(waitingTime);
            }
        }

        #endregion

        /// <summary>
        /// An overlay on the loading layer, built from its prefab.
        /// </summary>
        private static GameObject BuildOverlay(string prefabName)
        {
            Object prefab = Resources.Load(prefabName);
            GameObject go = prefab != null ? Object.Instantiate(prefab) as GameObject : null;
            if (go == null)
            {
                go = new GameObject();
            }
            go.name = prefabName.Substring(prefabName.LastIndexOf('/') + 1);
            go.transform.SetParent(LayerManager.Instance.GetLayerContainer(GameLayerType.LoadingLayer), false);
            return go;
        }
    }
}
