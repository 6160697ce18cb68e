using System;
using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.World.View;
using UnityEngine;

namespace Assets.Scripts.Core.World
{
    /// <summary>
    /// Pop-up windows on the window layer, opened by id (a WindowEnum value). ShowWindow replaces
    /// the open window of the same level; ToggleView opens on top of it, or closes the window if
    /// it is open. A window already open is not built again: it only gets the new data.
    /// </summary>
    public class WindowManager : ViewNavigator
    {
        /// <summary>
        /// Window ids reached through the manager's own name.
        /// </summary>
        public static class WindowIndex
        {
            public const int WindowLuckWheelRule = (int)WindowEnum.WindowLuckWheelRule;
        }

        public static WindowManager Instance
        {
            get { return SingletonProvider<WindowManager>.Instance; }
        }

        /// <summary>
        /// Id of the window opened last and still open or opening; -1 when none.
        /// </summary>
        public static int CurrentWindow
        {
            get { return Instance.CurrentView; }
        }

        public void Init()
        {
        }

        /// <summary>
        /// Destroys every window and forgets every registration (ViewFactory registers again).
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
        /// True while any window is open or opening.
        /// </summary>
        public bool IsHasActiveWindow()
        {
            return ActiveViews.Count > 0;
        }

        /// <summary>
        /// Registers a window class and its prefab path under id, on the window layer.
        /// </summary>
        public static void RegistWindow(int id, Type type, string prefabName)
        {
            Instance.RegistView(id, type, prefabName, GameLayerType.WindowLayer, false);
        }

        /// <summary>
        /// Opens a window with data, hiding the open window of the same level.
        /// </summary>
        public static void ShowWindow(int id, object data = null, Transform parent = null, int level = 0)
        {
            Instance.ShowView(id, data, parent, level);
        }

        /// <summary>
        /// Opens the window on top of the others, or closes it if it is open.
        /// </summary>
        public static new void ToggleView(int id, object data = null)
        {
            ((ViewNavigator)Instance).ToggleView(id, data);
        }

        /// <summary>
        /// Toggles with two values; the window gets them as an object array.
        /// </summary>
        public static void ToggleView(int id, object data, object data2)
        {
            ((ViewNavigator)Instance).ToggleView(id, new object[] { data, data2 });
        }

        public static void HideWindow(int id)
        {
            Instance.HideView(id, false, false);
        }

        /// <summary>
        /// Hides every open window; with destroy the hidden ones are destroyed too.
        /// </summary>
        public static void HideAllWindow(bool containInActive = false, bool destroy = false)
        {
            Instance.HideAllView(containInActive, destroy);
        }

        /// <summary>
        /// Hides every window and destroys them.
        /// </summary>
        public static void ClearAllWindow()
        {
            Instance.HideAllView(true, true);
        }

        public static new bool IsOpen(int id)
        {
            return ((ViewNavigator)Instance).IsOpen(id);
        }

        public static new bool IsActive(int id)
        {
            return ((ViewNavigator)Instance).IsActive(id);
        }
    }
}
