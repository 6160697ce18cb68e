/*
 * Defines the widget base class with empty lifecycle hooks, and a static pool that reuses released
 * widgets of one type. Static fields belong to each closed generic type, so every widget type T
 * gets its own list and limit. CreateObj takes the most recently released instance, or builds a
 * new one when the list is empty, and calls Init on either. ReleaseObj keeps at most ten instances
 * and calls Destroy on any it does not keep.
 */
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Game.World.UI
{
    /// <summary>
    /// UI窗口抽象类
    /// </summary>
    public abstract class IWidget
    {
        public bool IsEnable { get; protected set; }

        public virtual void Update() { }

        public virtual void FixedUpdate() { }

        /// <summary>
        /// 第一次显示时调用
        /// </summary>
        public virtual void Init() { }

        /// <summary>
        /// 如果窗口的隐藏是SetActive(false)，对UI的EvnetListener无效，可用Release处理
        /// </summary>
        public virtual void Release() { }

        /// <summary>
        /// 将关闭
        /// </summary>
        public virtual void Destroy() { }
    }

    /// <summary>
    /// 对象池
    /// </summary>
    public sealed class IPoolWidget<T> where T : IWidget, new()
    {
        /// <summary>
        /// 对象列表,管理类型T的对象,所有T类型的对象都通过此对象池来获取
        /// </summary>
        static LinkedList<T> m_pool = new LinkedList<T>();

        /// <summary>
        /// 最大对象数,池容不允许超过此值   
        /// </summary>
        static int m_maxPoolCount = 10;

        /// <summary>
        /// 新建窗口类型T的一个对象
        /// </summary>
        public static T CreateObj()
        {
            T obj;
            if (m_pool.Count > 0)
            {
                // Taking from the end makes the pool last-in first-out, so the most recently
                // released widget is handed out first.
                obj = m_pool.Last.Value;	// 池中还有，从池中提取一个
                m_pool.RemoveLast();
            }
            else
            {
                obj = new T();				// 无多余，新建一个
            }

            // Init runs on every CreateObj, for reused instances as well as new ones, so it must
            // be able to run more than once on the same object.
            obj.Init();

            return obj;
        }

        /// <summary>
        /// 释放一个对象
        /// </summary>
        public static void ReleaseObj(T obj)
        {
            // An instance already in the list is not added again, so two CreateObj calls cannot
            // hand out the same object; that instance, or any instance once ten are held, goes to
            // Destroy instead.
            if (m_pool.Count < m_maxPoolCount && !m_pool.Contains(obj))
            {
                m_pool.AddLast(obj);		// 池还没满，则把对象加入池中
            }
            else
            {
                obj.Destroy();
            }
        }
    }
}
