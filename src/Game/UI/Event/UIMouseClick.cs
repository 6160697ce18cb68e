/*
 * Handles NGUI's OnClick message. When a handler is attached, it plays a click sound, lets
 * UIEventInterceptor run its callbacks, then raises MouseEvent with no event args. With no handler
 * attached the click is ignored entirely, sound included.
 */
using UnityEngine;
using Audio = Assets.Scripts.Core.Audio;

namespace Assets.Scripts.Game.UI.Event
{
    /// <summary>
    /// UI鼠标点击事件
    /// </summary>
    public class UIMouseClick : UIMouseEvent
    {
        UIPlus m_UIPlus;
        void OnClick()
        {
            if (MouseEvent != null)
            {
                if (null == m_UIPlus)
                {
                    // The UIPlus lookup is cached. When no UIPlus exists, the default OnClick
                    // sound is used and GetComponent runs again on every click.
                    m_UIPlus = this.GetComponent<UIPlus>();
                }
                if (null != m_UIPlus)
                {
                    Audio.AudioManager.Instance.PlayUISound(m_UIPlus.SoundType);
                }
                else
                {
                    Audio.AudioManager.Instance.PlayUISound(Audio.UISoundAudioDefine.AudioUISoundType.OnClick);
                }

                UIEventInterceptor.RunMouseClick(this.gameObject);
                MouseEvent(this.gameObject, null);
            }
        }

        public void Clear()
        {
            m_UIPlus = null;
            MouseEvent = null;
        }
    }
}
