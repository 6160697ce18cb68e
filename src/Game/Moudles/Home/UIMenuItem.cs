/*
 * A menu entry from the Home/UIMenuItem prefab: an icon, a caption, divider lines and a red
 * reminder counter laid over a background that acts as the button. The constructor stores its
 * arguments and then calls Load. OnInitComponents applies the arguments, wires click and press
 * handlers to the background and attaches the view to the given parent last. A click runs the
 * supplied callback, and the background shows fully only while it is held down.
 */
using Assets.Scripts.Game.UI.Event;
using System;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Home
{
    class UIMenuItem : Core.World.UI.UIView
    {
        private UISprite bgSprite;
        private UISprite iconSprite;
        private UILabel label_RemindNum;
        private Transform parent;
        private Action Callback;
        private string labelStr;
        private string spriteName;
        private bool isFirstItem;
        private bool hideBg;

        private UISprite selectSprite;
        private UISprite line1Sprite;
        private UISprite line2Sprite;

        /// <summary>
        /// The fields are assigned before Load, so they are already set whenever OnInitComponents
        /// reads them.
        /// </summary>
        public UIMenuItem(Transform parent, Action callback, string str = "", string spriteName = "", bool isFirstItem = false, bool isHideBg = false)
        {
            this.parent = parent;
            this.Callback = callback;
            this.labelStr = str;
            this.spriteName = spriteName;
            this.isFirstItem = isFirstItem;
            this.hideBg = isHideBg;

            Load("Home/UIMenuItem");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            this.iconSprite = FindChildComponent<UISprite>("Sprite_Icon");
            this.bgSprite = FindChildComponent<UISprite>("Background");

            this.label_RemindNum = FindChildComponent<UILabel>("Label_RedTipsNum");
            // The counter starts hidden until ShowRed receives a positive number.
            this.label_RemindNum.gameObject.SetActive(false);

            this.line1Sprite = FindChildComponent<UISprite>("Sprite_Line1");
            this.line2Sprite = FindChildComponent<UISprite>("Sprite_Line2");

            AddMouseClickEvent(bgSprite.gameObject, OnClick);
            AddMousePressEvent(bgSprite.gameObject, OnPress);

            UILabel label = FindChildComponent<UILabel>("Label");
            label.text = labelStr;

            iconSprite.spriteName = spriteName;

            // Only the first item shows the top line; the second line is shown on every item.
            line1Sprite.gameObject.SetActive(isFirstItem);
            line2Sprite.gameObject.SetActive(true);

            // 非点击状态
            this.SetBg(false);

            // 设置父级
            this.SetParent(parent);
        }

        #region 点击按钮事件
        private void OnClick(System.Object sender, EventArgs e)
        {
            // With a null callback a click does nothing.
            if (this.Callback != null)
            {
                Callback();
            }
        }
        #endregion

        private void OnPress(object sender, System.EventArgs e)
        {
            // The press handler expects a PressEvent: isPress true makes the background opaque,
            // and false returns it to the near-invisible alpha.
            PressEvent pressEvent = e as PressEvent;
            this.SetBg(pressEvent.isPress);
        }

        private void SetBg(bool isPress)
        {
            if (!isPress)
            {
                this.bgSprite.alpha = 0.01f;   // 为避免点击失效，使用接近0的数值
            }
            else
            {
                this.bgSprite.alpha = 1f;
            }
        }


        public void ShowRed(int remindNum)
        {
            // Zero or negative counts hide the label, but its text is still written; for example,
            // ShowRed(0) hides it with the text "0".
            label_RemindNum.gameObject.SetActive(remindNum > 0);
            label_RemindNum.text = remindNum.ToString();
        }
    }
}
