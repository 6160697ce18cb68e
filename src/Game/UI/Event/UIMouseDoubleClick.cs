/*
 * Forwards NGUI's OnDoubleClick message to MouseEvent with no event args; unlike a single click,
 * it plays no sound and does not run UIEventInterceptor.
 */
using UnityEngine;
using Assets.Scripts.Game.UI.Event;

namespace Assets.Scripts.Game.UI.Event
{
    /// <summary>
    /// UI鼠标双击事件
    /// </summary>
    public class UIMouseDoubleClick : UIMouseEvent
    {
        /// <summary>
        /// 鼠标双击事件
        /// </summary>
        private void OnDoubleClick()
        {
            if (MouseEvent != null)
            {
                MouseEvent(this.gameObject, null);
            }
        }
    }
}
