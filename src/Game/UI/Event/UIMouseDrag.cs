/*
 * Turns a drag into a single event. OnPress arms a flag, and the first OnDrag after it clears the
 * flag, runs UIEventInterceptor and raises MouseEvent with a DragEvent holding that frame's delta.
 * Later OnDrag calls are ignored until the next OnPress.
 */
using System;
using UnityEngine;
using Assets.Scripts.Game.UI.Event;

namespace Assets.Scripts.Game.UI.Event
{
    /// <summary>
    /// UI鼠标拖拽事件
    /// </summary>
    public class UIMouseDrag : UIMouseEvent
    {
        private bool isPress = false;

        /// <summary>
        /// 鼠标拖拽事件
        /// </summary>
        private void OnDrag(Vector2 delta)
        {
            if (MouseEvent != null && isPress == true)
            {
                // OnPress sets the flag whatever isDown is, so a release also re-arms it. A drag
                // that arrives while no handler is attached leaves the flag set.
                isPress = false;
                DragEvent tempDragEvent = new DragEvent();
                tempDragEvent.mDelta = delta;
                UIEventInterceptor.RunMouseClick(this.gameObject);//只有开始拖拽时，才触发关闭界面，后提出来，为了不遮挡界面看东西（如界面中间进行拖拽物品时，包括物品详细信息，按说，不应该触发）
                MouseEvent(this.gameObject, tempDragEvent);
            }
        }

        /// <summary>
        /// 是否按下事件
        /// </summary>
        /// <param name="isDown"></param>
        private void OnPress(bool isDown)
        {
            isPress = true;
        }
    }

    public class DragEvent : EventArgs
    {
        public Vector2 mDelta;
    }
}
