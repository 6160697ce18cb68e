using System;
using Assets.Scripts.Core.Base;
using UnityEngine;
namespace Assets.Scripts.Core.World.View
{
    /// <summary>
    /// 界面数据结构
    /// </summary>
    public class ViewData
    {
        /// <summary>
        /// 界面ID
        /// </summary>
        public int ViewID;

        /// <summary>
        /// 界面 prefab 名称
        /// </summary>
        public string PrefabName;

        /// <summary>
        /// 界面中容器
        /// </summary>
        public object Content;

        /// <summary>
        /// 界面类型
        /// </summary>
        public Type ViewType;

        /// <summary>
        /// 界面初始化数据
        /// </summary>
        public object Data;

        /// <summary>
        /// 界面状态
        /// </summary>
        public int State;

        /// <summary>
        /// 界面所在节点
        /// </summary>
        public GameLayerType Layer;

        /// <summary>
        /// 层级
        /// </summary>
        public int ViewLevel;

        /// <summary>
        /// 界面父节点
        /// </summary>
        public Transform Parent;

        /// <summary>
        /// 组队队员ID列表
        /// </summary>
        public int[] fullList;

        /// <summary>
        /// 组队已加入队员ID列表
        /// </summary>
        public EventList<int> openList;

        /// <summary>
        /// 是否中断渲染
        /// </summary>
        public bool ExcludeRender;


        /// <summary>
        /// Fields are filled by Create, which returns this so registration can chain.
        /// </summary>
        public ViewData()
        {
        }

        /// <summary>
        /// 注册多个成员ID列表
        /// </summary>
        public void Regist(object Content)
        {
            // Only an int[] sets up the member lists; any other value leaves fullList and openList
            // as they were.
            if (Content is int[])
            {
                this.fullList = Content as int[];
                this.openList = new EventList<int>();
            }
        }
        /// <summary>
        /// 创建界面
        /// </summary>
        public ViewData Create(int viewID, Type viewType, string prefabName, GameLayerType layer, bool excludeRender = false)
        {
            ViewID = viewID;
            ViewType = viewType;
            Layer = layer;
            PrefabName = prefabName;
            ExcludeRender = excludeRender;

            //设置父节点路径
            Parent = LayerManager.Instance.GetLayerContainer(layer);
            return this;
        }

        /// <summary>
        /// 界面是否开启
        /// </summary>
        public bool IsOpen
        {
            get
            {
                // State 0 = closed, 1 = loading (active but not yet shown), 2 = shown. Open means
                // fully shown.
                return State == 2;
            }
        }

        /// <summary>
        /// 界面是否激活
        /// </summary>
        public bool IsActive
        {
            get
            {
                // Active covers both loading and shown, so a view still loading counts as active
                // but not open.
                return State != 0;
            }
        }
    }
}
