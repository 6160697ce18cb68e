using System;
using System.Collections;
using Assets.Scripts.Game;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Core.World.Scene
{
    /// <summary>
    /// A 3d scene drawn by its own camera: LoadScene builds the scene prefab and turns the camera
    /// on, Clear destroys it. The camera's settings at load time are kept, and ResetLight puts
    /// them back.
    /// </summary>
    public abstract class Base3dScene
    {
        public UnityEngine.Camera SceneCamera { get; protected set; }

        /// <summary>
        /// Root of the loaded scene, null when none is loaded.
        /// </summary>
        public GameObject SceneRoot { get; private set; }

        private SceneConfigData loadConfig;

        /// <summary>
        /// Builds the scene from the prefab _name (replacing the scene loaded before) and reports
        /// its root; with isAsync the build happens on the next frame.
        /// </summary>
        public virtual void LoadScene(string _name, Action<GameObject> callBack, bool isAsync = false)
        {
            Clear();
            if (isAsync)
            {
                GameWorld.Instance.StartCoroutine(LoadNextFrame(_name, callBack));
            }
            else
            {
                Build(_name, callBack);
            }
        }

        /// <summary>
        /// Destroys the loaded scene.
        /// </summary>
        public virtual void Clear()
        {
            if (SceneRoot != null)
            {
                Object.Destroy(SceneRoot);
                SceneRoot = null;
            }
        }

        /// <summary>
        /// Puts the camera settings back as they were when the scene loaded.
        /// </summary>
        public void ResetLight()
        {
            if (loadConfig != null)
            {
                SceneConfigData.SetCamera(SceneCamera, loadConfig);
            }
        }

        private IEnumerator LoadNextFrame(string name, Action<GameObject> callBack)
        {
            yield return null;
            Build(name, callBack);
        }

        private void Build(string name, Action<GameObject> callBack)
        {
            Object prefab = Resources.Load(name);
            GameObject root = prefab != null ? Object.Instantiate(prefab) as GameObject : null;
            if (root == null)
            {
                root = new GameObject();
            }
            root.name = name.Substring(name.LastIndexOf('/') + 1);
            SceneRoot = root;
            if (SceneCamera != null)
            {
                loadConfig = Capture(SceneCamera);
                SceneCamera.gameObject.SetActive(true);
            }
            if (callBack != null)
            {
                callBack(root);
            }
        }

        private static SceneConfigData Capture(UnityEngine.Camera camera)
        {
            SceneConfigData config = new SceneConfigData();
            config.depth = (int)camera.depth;
            config.clearFlags = camera.clearFlags;
            config.nearClipPlane = camera.nearClipPlane;
            config.farClipPlane = camera.farClipPlane;
            config.orthographic = camera.orthographic;
            config.orthographicSize = camera.orthographicSize;
            config.fieldOfView = camera.fieldOfView;
            config.backgroundColor = camera.backgroundColor;
            config.eulerAngles = camera.transform.localEulerAngles;
            config.position = camera.transform.localPosition;
            return config;
        }
    }
}
