/*
 * Per-widget settings read by other UI code: a CSS style, a font size type, a Lang module and key,
 * and the click sound that UIMouseClick plays. On Start it sets its UILabel's text from Lang. The
 * Text and FontSize setters share one cached UILabel lookup.
 */
using UnityEngine;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Core.Audio;
using AudioUISoundType = Assets.Scripts.Core.Audio.UISoundAudioDefine.AudioUISoundType;

namespace Assets.Scripts.Game.UI
{
    public class UIPlus : MonoBehaviour
    {
        /// <summary>
        /// UI颜色
        /// </summary>
        public CSS.Styles Name = CSS.Styles.None;
        /// <summary>
        /// 字体大小
        /// </summary>
        public CSSFontSize SizeType = CSSFontSize.None;
        /// <summary>
        /// 模块名称
        /// </summary>
        public MoudleName ModName;
        /// <summary>
        /// 文字key
        /// </summary>
        public string Key = string.Empty;
        /// <summary>
        /// UI音效按钮类型，主要用于UIButton
        /// </summary>
        public AudioUISoundType SoundType = AudioUISoundType.Default;

        private UILabel currentLabel;

        /// <summary>
        /// 设置文本
        /// </summary>
        public string Text
        {
            set
            {
                if (currentLabel == null)
                {
                    currentLabel = this.gameObject.GetComponent<UILabel>();
                }
                if (currentLabel != null)
                {
                    currentLabel.text = value;
                }
            }
        }


        void Start()
        {
            // Lang.GetValue returns the key when no text is found, so a missing entry shows the
            // key itself. With the default empty Key, an unmatched lookup returns empty and the
            // label keeps its text.
            string NameStr = Lang.GetValue(ModName, Key);
            if (!string.IsNullOrEmpty(NameStr))
            {
                Text = NameStr;
            }
        }

        public CSS.Styles Color
        {
            // Name is stored before StyleSheet.UpdateStyle is called, so that call sees the new
            // style.
            set { Name = value;
            StyleSheet.UpdateStyle(this);
            }
        }

        /// <summary>
        /// 设置字体大小
        /// </summary>
        public int FontSize
        {
            set
            {
                if (null == currentLabel)
                {
                    currentLabel = this.gameObject.GetComponent<UILabel>();
                }

                // Unlike Text there is no null check, so this setter requires a UILabel on the
                // same GameObject.
                currentLabel.fontSize = value;
            }
        }
    }
}
