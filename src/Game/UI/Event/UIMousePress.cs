/*
 * Relays NGUI's OnPress message to MouseEvent for both press and release, passing the state in a
 * PressEvent. UIEventInterceptor runs only on the press, before the handler.
 */
using System;
using UnityEngine;
using Assets.Scripts.Game.UI.Event;

namespace Assets.Scripts.Game.UI.Event
{
    /// <summary>
    /// UI鼠标按下事件
    /// </summary>
    public class UIMousePress : UIMouseEvent
    {
        private void OnPress(bool isPress)
        {
            if (MouseEvent != null)
            {
                PressEvent tempPressEvent = new PressEvent();
                tempPressEvent.isPress = isPress;
                if (isPress)
                {
                    UIEventInterceptor.RunMouseClick(this.gameObject);
                }
                MouseEvent(this.gameObject, tempPressEvent);
            }
        }
    }

    public class PressEvent : EventArgs
    {
        public bool isPress;
    }
}
