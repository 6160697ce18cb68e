using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Core.World.View;

namespace Assets.Scripts.Core.World
{
    /// <summary>
    /// Overlays on the top layer (guide hand, guide talk, stage lock, messages), above everything
    /// else, shown by id. Tops do not replace each other.
    /// </summary>
    public class TopManager : ViewNavigator
    {
        /// <summary>
        /// Top ids as ViewFactory registers them.
        /// </summary>
        public static class TopType
        {
            public const int GUIDE = 1;
            public const int GUIDE_TALK = 2;
            public const int STAGE_LOCK = 4;
            public const int MESSAGE = 10;
        }

        public static TopManager Instance
        {
            get { return SingletonProvider<TopManager>.Instance; }
        }

        /// <summary>
        /// Registers a top class and its prefab path under id, on the top layer.
        /// </summary>
        public void RegistTop<T>(int id, string prefabName) where T : UIWindow, new()
        {
            RegistView(id, typeof(T), prefabName, GameLayerType.TopLayer, false);
        }

        /// <summary>
        /// Shows the top with data; a top already shown only gets the new data.
        /// </summary>
        public void ShowTop(int id, object data = null)
        {
            // Each top has a level of its own, so showing it hides no other top.
            ShowView(id, data, null, id);
        }

        /// <summary>
        /// Hides the top; with destroy it is destroyed once hidden.
        /// </summary>
        public void HideTop(int id, bool destroy = false)
        {
            HideView(id, destroy, false);
        }

        /// <summary>
        /// Toggles with two values; the top gets them as an object array.
        /// </summary>
        public void ToggleView(int id, object data, object data2)
        {
            ToggleView(id, new object[] { data, data2 });
        }

        /// <summary>
        /// Destroys every top and forgets every registration (ViewFactory registers again).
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
    }
}
