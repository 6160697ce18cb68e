using System;
using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Core.World.View;
using UnityEngine;

namespace Assets.Scripts.Core.World
{
    /// <summary>
    /// The faces: screen-wide panels on the face layer, shown over the current scene by id. Faces
    /// do not replace each other; each is shown or hidden on its own.
    /// </summary>
    public class FaceUIManager : ViewNavigator
    {
        /// <summary>
        /// Face ids as ViewFactory registers them.
        /// </summary>
        public static class FaceUIType
        {
            public const int FACE_HOME = 1;
            public const int FACE_STEAL = 2;
            public const int FACE_ATTACK = 3;
            public const int FaceUI_HOME = FACE_HOME;
            public const int FaceUI_STEAL = FACE_STEAL;
            public const int FaceUI_ATTACK = FACE_ATTACK;
        }

        public static class FACE_UI_TYPE
        {
            public const int HOME = FaceUIType.FACE_HOME;
        }

        /// <summary>
        /// Whole layers that Show and Hide can switch, given as bits instead of a face id.
        /// </summary>
        [Flags]
        public enum FaceUIShowBits
        {
            /// <summary>
            /// The window layer.
            /// </summary>
            Wnd = 1 << 8
        }

        public static FaceUIManager Instance
        {
            get { return SingletonProvider<FaceUIManager>.Instance; }
        }

        /// <summary>
        /// Registers a face class and its prefab path under id, on the face layer.
        /// </summary>
        public void Regist<T>(int id, string prefabName) where T : UIWindow, new()
        {
            RegistView(id, typeof(T), prefabName, GameLayerType.FaceLayer, false);
        }

        /// <summary>
        /// Shows the face registered under id, leaving the other faces as they are. An id that
        /// is no face but FaceUIShowBits shows those layers.
        /// </summary>
        public void Show(int id)
        {
            if (ViewMap.ContainsKey(id))
            {
                // Each face has a level of its own, so showing it hides no other face.
                ShowView(id, null, null, id);
            }
            else
            {
                SetLayers(id, true);
            }
        }

        /// <summary>
        /// Hides the face registered under id (or the layers of FaceUIShowBits).
        /// </summary>
        public void Hide(int id)
        {
            if (ViewMap.ContainsKey(id))
            {
                HideView(id, false, false);
            }
            else
            {
                SetLayers(id, false);
            }
        }

        /// <summary>
        /// The face registered under id (made, not yet loaded, if it never showed).
        /// </summary>
        public UIWindow GetUIElement(int id)
        {
            return GetView(id) as UIWindow;
        }

        /// <summary>
        /// Destroys every face and forgets every registration (ViewFactory registers again).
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

        private static void SetLayers(int bits, bool active)
        {
            if ((bits & (int)FaceUIShowBits.Wnd) != 0)
            {
                Transform layer = LayerManager.Instance.GetLayerContainer(GameLayerType.WindowLayer);
                if (layer != null)
                {
                    layer.gameObject.SetActive(active);
                }
            }
        }
    }
}
