/*
 * Tracks registered views by integer ID and drives their lifecycle. A view is registered once and
 * its IView instance is created lazily. Assigning CurrentView loads the view if needed, hides the
 * newest open view on the same level, and shows it with callbacks that update its state. State
 * goes from 0 (closed) to 1 (opening) to 2 (open). ActiveViews holds opening and open IDs in
 * opening order, and its last entry is CurrentView; InActiveViews holds closed ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
namespace Assets.Scripts.Core.World.View
{
    public class ViewNavigator
    {
        /// <summary>
        /// 所有界面状态结构
        /// key:界面ID, data:状态(开启|关闭)
        /// </summary>
        protected Dictionary<int, ViewData> ViewMap = new Dictionary<int, ViewData>();

        /// <summary>
        /// 已开启的界面列表
        /// </summary>
        protected List<int> ActiveViews;

        /// <summary>
        /// 未开启的界面列表
        /// </summary>
        protected List<int> InActiveViews;

        /// <summary>
        /// 中断渲染列表
        /// </summary>
        protected Dictionary<int, bool> ExcludeViews;

        /// <summary>
        /// 是否隐藏正在显示的界面
        /// </summary>
        private bool bHideCurrent = true;

        /// <summary>
        /// 构造函数
        /// </summary>
        public ViewNavigator()
        {
            // -1 means no view has been hidden yet.
            PreviousView = -1;
            ActiveViews = new List<int>();
            InActiveViews = new List<int>();
            ExcludeViews = new Dictionary<int, bool>();
        }

        /// <summary>
        /// 清除所有
        /// </summary>
        public void ClearAll(string info = "")
        {
            Debug.Log("DO [ViewNavigator] ClearAll " + info);
        }

        /// <summary>
        /// 获取上次界面打开的界面ID
        /// </summary>
        public int PreviousView { get; private set; }

        /// <summary>
        /// 注册界面，不开起
        /// </summary>
        /// <param name="viewId">界面ID</param>
        /// <param name="viewType">界面类型如：typeof(MainUILogic)</param>
        /// <param name="prefabName">界面路径</param>
        /// <param name="layer">界面所在节点</param>
        /// <param name="excludeRender">是否中断渲染</param>
        public ViewData RegistView(int viewId, Type viewType, string prefabName, GameLayerType layer, bool excludeRender)
        {
            // A duplicate ID keeps the first registration and returns null.
            if (!ViewMap.ContainsKey(viewId))
            {
                ViewData viewData = new ViewData();
                viewData = viewData.Create(viewId, viewType, prefabName, layer, excludeRender);
                ViewMap.Add(viewId, viewData);
                // ExcludeViews only gets entries for views registered with excludeRender true.
                if (excludeRender)
                {
                    ExcludeViews.Add(viewId, excludeRender);
                }
                return viewData;
            }
            return null;
        }

        /// <summary>
        /// 通过界面ID 获取注册的界面信息
        /// </summary>
        public ViewData GetViewData(int viewId)
        {
            // The dictionary indexer throws KeyNotFoundException for an unregistered ID, unlike
            // IsOpen and IsActive, which return false.
            return ViewMap[viewId];
        }

        /// <summary>
        /// 界面是否开启
        /// </summary>
        public bool IsOpen(int viewId)
        {
            return ViewMap.ContainsKey(viewId) && ViewMap[viewId].IsOpen;
        }

        /// <summary>
        /// 界面是否激活
        /// </summary>
        public bool IsActive(int viewId)
        {
            return ViewMap.ContainsKey(viewId) && ViewMap[viewId].IsActive;
        }

        /// <summary>
        /// 通过界面ID获取界面内容容器
        /// </summary>
        public virtual IView GetView(int viewId)
        {
            if (ViewMap.ContainsKey(viewId))
            {
                ViewData viewData = ViewMap[viewId];

                // The instance is created once on first request and cached in Content until
                // HideView destroys it.
                if (viewData.Content != null)
                {
                    return (IView)viewData.Content;
                }

                // Requires ViewType to have a public parameterless constructor. The ID is stamped
                // on the view so the callbacks can look it back up in ViewMap.
                viewData.Content = System.Activator.CreateInstance(viewData.ViewType);

                IView view = viewData.Content as IView;
                if (view != null)
                {
                    view.ID = viewId;
                }

                return viewData.Content as IView;
            }
            return null;
        }

        /// <summary>
        /// 界面开启
        /// </summary>
        protected virtual void OnViewOpen(IView view)
        {
        }

        /// <summary>
        /// 界面关闭
        /// </summary>
        protected virtual void OnViewClose(IView view)
        {
        }

        /// <summary>
        /// 正在打开的界面
        /// </summary>
        public virtual int CurrentView
        {
            set
            {
                // -1 closes instead of opening: the newest open view at the current view's level
                // is hidden.
                if (value == -1)
                {
                    // With no active views CurrentView is -1 and there is nothing to hide.
                    if (CurrentView != -1) HideCurrentOpen(ViewMap[CurrentView].ViewLevel);
                    return;
                }

                if (ViewMap.ContainsKey(value))
                {

                    //成功开启界面回调
                    Action<IView> onOpen = delegate (IView view)
                    {
                        ViewMap[view.ID].State = 2;
                        OnViewOpen(view);
                    };

                    //成功关闭界面回调
                    Action<IView> onClose = delegate (IView view)
                    {
                        ViewMap[view.ID].State = 0;
                        ViewMap[view.ID].Data = null;
                        ActiveViews.Remove(view.ID);
                        InActiveViews.Add(view.ID);
                        OnViewClose(view);
                    };

                    IView View = GetView(value);
                    ViewData vd = ViewMap[value];
                    // State 1 and the ActiveViews entry are set before loading. CurrentView
                    // therefore already reports this view, and a second request made while it is
                    // still loading falls into the else branch instead of loading again.
                    if (!IsActive(value))
                    {
                        vd.State = 1;
                        ActiveViews.Add(value);
                        InActiveViews.Remove(value);

                        if (!View.IsLoaded)
                        {
                            View.Load(vd.PrefabName, delegate (GameObject GameObject)
                            {
                                // The hide waits until the prefab is ready. Because this view is
                                // still at State 1, HideCurrentOpen skips it and hides the newest
                                // open view on the same ViewLevel. Data and Parent are read from
                                // ViewMap at this point, so values set during loading are used.
                                if (bHideCurrent)
                                {
                                    HideCurrentOpen(ViewMap[View.ID].ViewLevel);
                                }

                                View.Layer = ViewMap[View.ID].Layer;//界面加载后设置界面所在层级
                                View.Show(ViewMap[View.ID].Parent, ViewMap[View.ID].Data, onOpen, onClose);
                            });
                        }
                        else
                        {
                            if (bHideCurrent)
                            {
                                HideCurrentOpen(ViewMap[View.ID].ViewLevel);
                            }

                            View.Layer = ViewMap[View.ID].Layer;//界面加载后设置界面所在层级
                            View.Show(ViewMap[View.ID].Parent, ViewMap[View.ID].Data, onOpen, onClose);
                        }
                    }
                    else
                    {
                        //传递数据到界面显示
                        if (IsOpen(value))
                        {
                            View.Data = vd.Data;
                        }
                    }
                }
            }
            get
            {
                // Returns the most recently activated view ID, or -1 when none is active.
                int length = ActiveViews.Count;
                if (length > 0)
                {
                    return ActiveViews[length - 1];
                }
                else
                {
                    return -1;
                }
            }
        }

        /// <summary>
        /// 隐藏当前层界面
        /// </summary>
        public void HideCurrentOpen(int currentLevel)
        {
            int length = ActiveViews.Count;
            if (length > 0)
            {
                // Searches backwards from the newest activation and hides only the first match, so
                // at most one view is hidden per call. Example: with ActiveViews [3, 7, 9], where
                // 7 and 9 are open at level 0, 9 is hidden and 7 stays.
                for (int i = length - 1; i >= 0; i--)
                {
                    int viewId = ActiveViews[i];
                    ViewData vd = ViewMap[viewId];
                    if (vd.ViewLevel == currentLevel && vd.IsOpen)
                    {
                        HideView(viewId, false);
                        break;//停止遍历
                    }
                }
            }
        }

        /// <summary>
        /// 显示界面
        /// </summary>
        /// <param name="viewId">界面ID</param>
        /// <param name="data">初始化界面数据</param>
        /// <param name="parent">界面父级Transform</param>
        public void ShowView(int viewId, object data, Transform parent = null, int viewLevel = 0)
        {
            if (ViewMap.ContainsKey(viewId))
            {
                //设置界面父节点
                if (parent)
                {
                    ViewMap[viewId].Parent = parent;
                }

                // Level is overwritten on every call, so omitting viewLevel puts the view back at
                // level 0.
                ViewMap[viewId].ViewLevel = viewLevel;

                //保存界面初始化数据
                ViewMap[viewId].Data = data;

                //开启界面
                CurrentView = viewId;
            }
        }

        /// <summary>
        /// 隐藏界面(不会直接关闭，需要反注册)
        /// </summary>
        public void HideView(int viewId, bool destroy = false, bool isForceClose = false)
        {
            if (ViewMap.ContainsKey(viewId))
            {
                //ActiveViews
                ViewData vd = ViewMap[viewId];
                IView View = GetView(viewId);
                // Hide only asks the view to close; the move to InActiveViews happens in the
                // onClose callback given to Show. isForceClose lets a view that never reached
                // State 2 be hidden as well.
                if (vd.IsOpen || isForceClose)
                {
                    View.Hide();
                    PreviousView = viewId;
                }
                else
                {
                    // A view that is still loading is reset to 0 and taken out of ActiveViews
                    // here, without being added to InActiveViews.
                    if (vd.IsActive)
                    {
                        //异步加载界面中断，强制关闭
                        vd.State = 0;
                        ActiveViews.Remove(viewId);
                    }
                }

                //InActiveViews
                if (destroy && InActiveViews.Contains(viewId))
                {
                    View.Destroy();
                    vd.Content = null;
                    InActiveViews.Remove(viewId);
                }
            }
        }

        /// <summary>
        /// 开启界面如果已开启则关闭
        /// </summary>
        public void ToggleView(int viewId, object data)
        {
            if (ViewMap.ContainsKey(viewId))
            {
                if (ViewMap[viewId].IsOpen)
                {
                    HideView(viewId, false, false);
                }
                else
                {
                    // Clearing bHideCurrent while the setter runs opens this view alongside the
                    // current one instead of hiding the same-level view.
                    bHideCurrent = false;

                    //保存初始化数据
                    ViewMap[viewId].Data = data;
                    CurrentView = viewId;

                    bHideCurrent = true;
                }
            }
        }

        /// <summary>
        /// 隐藏所有界面
        /// </summary>
        /// <param name="containInActive">是否包含 InActive</param>
        public void HideAllView(bool containInActive = false, bool destroy = false)
        {
            //Active
            int length = ActiveViews.Count;
            // HideView can remove entries from ActiveViews while this loop runs, for example when
            // it aborts a view that is still loading. i is moved back by the amount the list
            // shrank so the entry that slid into slot i is not skipped. Example: length 3, the
            // first hide removes one entry, i becomes -1 and then 0 again.
            for (int i = 0; i < length; i++)
            {
                HideView(ActiveViews[i], destroy, false);
                int length1 = ActiveViews.Count;
                //长度不相等情况下，修正i值
                i -= length - length1;
                length = length1;
            }

            if (containInActive)
            {
                //InActive
                length = InActiveViews.Count;
                // Same correction for InActiveViews, which shrinks when destroy removes entries.
                for (int i = 0; i < length; i++)
                {
                    HideView(InActiveViews[i], destroy, false);
                    int length1 = InActiveViews.Count;
                    //长度不相等情况下，修正i值
                    i -= length - length1;
                    length = length1;
                }
            }
        }

        public virtual void Update()
        {
            // Views that are still loading (State 1) are updated too, since they are already in
            // ActiveViews.
            for (int i = 0; i < ActiveViews.Count; i++)
            {
                int viewID = ActiveViews[i];
                IView view = GetView(viewID);
                view.Update();
            }
        }
    }
}
