/*
 * Wraps List<T> so that adding, inserting, clearing and setting an element each call one private
 * change hook, and can publish the whole list under a key built from a window-group id.
 */
using System;
using System.Collections.Generic;

namespace Assets.Scripts.Core.Base
{
    public class EventList<T> : System.Collections.Generic.List<T>
    {
        public EventList() : base()
        {

        }

        /// <summary>
        /// 当改变时执行方法
        /// </summary>
        private void ExcuteChanged( System.EventArgs e )
        {
        }

        /// <summary>
        /// 添加值
        /// </summary>
        public void Add( T value )
        {
            // These members hide the List<T> ones rather than override them, so the hook runs only
            // when called through an EventList<T> reference.
            base.Add( value );
            this.ExcuteChanged( System.EventArgs.Empty );
        }

        /// <summary>
        /// 插入값
        /// </summary>
        public void Insert( T value, int index )
        {
            // Takes value before index, the reverse of List<T>.Insert, and swaps them here.
            base.Insert( index, value );
            this.ExcuteChanged( System.EventArgs.Empty );
        }

        /// <summary>
        /// 清除所有值
        /// </summary>
        public new void Clear()
        {
            base.Clear();
            this.ExcuteChanged( System.EventArgs.Empty );
        }

        /// <summary>
        /// 设置指定 索引位置的值 
        /// </summary>
        public new T this[int index]
        {
            set
            {
                base[index] = value;
                this.ExcuteChanged( System.EventArgs.Empty );
            }
        }

        public void Notify(int groupWindowId)
        {
            // For id 3 the key is "WindowOpen_3"; the list itself is the only argument.
            Assets.Scripts.Core.Manager.NotificationManager.Instance.Notify("WindowOpen_" + groupWindowId, new object[] { this });
        }
    }
}
