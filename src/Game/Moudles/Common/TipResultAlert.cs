/*
 * Holds a result dialog loaded from "Common/GameAlert2". It slides in through a TweenPosition when
 * shown and slides back out before it hides. Data is an object array: [0] the text lines, [1] the
 * callback, [2] whether cancel is shown, [3] and [4] the button labels, and [5] an item sprite
 * name. Up to four strings fill two pairs of content and gold labels, and SetFontSize then shrinks
 * both content labels until they fit the screen width. Submit and cancel are also registered with
 * UIMenuManager under their own keys.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Common
{
    class TipResultAlert : UIWindow
    {
        UILabel content1Label;//提示内容
        UILabel gold1Label;
        UILabel content2Label;
        UILabel gold2Label;
        UISprite itemSprite;
        UISprite itemBgSprite;
        SimpleButton buttonYes;
        SimpleButton buttonCancle;

        private Action<bool> onCallback;

        /// <summary>
        /// Cached once at init so the button layout can switch between one and two buttons on every
        /// show.
        /// </summary>
        Vector3 yesPosCached;
        Vector3 midPosCached;

        TweenPosition tweenPosition;

        public TipResultAlert()
        {
            Load("Common/GameAlert2");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            content1Label = FindChildComponent<UILabel>("Label_Content1");
            gold1Label = FindChildComponent<UILabel>("Label_Gold1");
            content2Label = FindChildComponent<UILabel>("Label_Content2");
            gold2Label = FindChildComponent<UILabel>("Label_Gold2");
            buttonYes = FindChildComponent<SimpleButton>("Btn_Submit");
            buttonCancle = FindChildComponent<SimpleButton>("Btn_Cancle");
            itemSprite = FindChildComponent<UISprite>("Sprite_Item");
            itemBgSprite = FindChildComponent<UISprite>("Sprite_ItemBg");
            tweenPosition = FindChildComponent<TweenPosition>("MoveRoot");

            yesPosCached = buttonYes.transform.localPosition;
            midPosCached = (yesPosCached + buttonCancle.transform.localPosition) * 0.5f;

            AddChildMouseClickEvent("Btn_Submit", onOk);
            AddChildMouseClickEvent("Btn_Cancle", onCancle);
            AddChildMouseClickEvent("IconButton_Exit", onClose);


            // The same handlers as the click events are registered under these keys, so a
            // UIMenuManager trigger acts like a click.
            UIMenuManager.Singleton.AddUI("btn_result_commit", new UIPointData(FindChild("Btn_Submit"), onOk)); 
            UIMenuManager.Singleton.AddUI("btn_result_cancel", new UIPointData(FindChild("Btn_Cancle"), onCancle));
        }

        protected override void OnShow()
        {
            // Drops any finish handler left from a previous close, so the opening slide does not
            // end with Hide.
            tweenPosition.onFinished.Clear();
            // Resetting the factor to 0 makes every show slide from the start position.
            tweenPosition.tweenFactor = 0;
            tweenPosition.PlayForward();
            
            object[] param = (object[])Data;
            List<string> contents = (List<string>)param[0];
            onCallback = (Action<bool>) param[1];
            bool existCancle = (bool)param[2];
       
            buttonYes.transform.localPosition = existCancle ? yesPosCached : midPosCached;
            buttonCancle.gameObject.SetActive(existCancle);
            // The button labels are read from slots 3 and 4 through ToString.
            buttonYes.Label = param[3].ToString();
            buttonCancle.Label = param[4].ToString();
            string itemIcon = param[5].ToString();

            // A null or empty icon name hides both the item sprite and its background.
            if(!string.IsNullOrEmpty(itemIcon))
            {
                itemSprite.gameObject.SetActive(true);
                itemBgSprite.gameObject.SetActive(true);
                itemSprite.spriteName = itemIcon;
            }
            else
            {
                itemSprite.gameObject.SetActive(false);
                itemBgSprite.gameObject.SetActive(false);
            }

            int count = contents.Count;
            // All four labels are cleared, so a show with fewer strings keeps no text from the
            // previous one.
            content1Label.text = string.Empty;
            gold1Label.text = string.Empty;
            content2Label.text = string.Empty;
            gold2Label.text = string.Empty;

            // Resets the font size, because SetFontSize lowers it on every show.
            content1Label.fontSize = 34;
            content2Label.fontSize = 34;
            if (count > 0)
            {
                content1Label.text = contents[0];
            }
            if (count > 1)
            {
                gold1Label.text = contents[1];
            }
            // With a third string the first content line is placed at y 200; otherwise it is
            // placed at y 175.
            if (count > 2)
            {
                content2Label.text = contents[2];
                content1Label.transform.localPosition = new Vector3(-100, 200);
            }
            else
            {
                content1Label.transform.localPosition = new Vector3(-100, 175);
            }
            if (count > 3)
            {
                gold2Label.text = contents[3];
            }

            SetFontSize();
        }

        /// <summary>
        /// 文本内容过长，设置文本大小
        /// </summary>
        private void SetFontSize()
        {
            // Uses the wider of the two content labels plus the absolute x offset of the first
            // one. With width 800, x -100 and screen width 960, 400 + 100 = 500 is more than 480,
            // so both sizes drop by 2 and the check runs again.
            int width = Mathf.Max(content1Label.width, content2Label.width);
            //最大宽度是屏幕宽度
            int maxWidth = LayerManager.Instance.ScreenWidth;

            if ((width/2f + Mathf.Abs(content1Label.transform.localPosition.x)) > (maxWidth/2f))
            {
                content1Label.fontSize -= 2;
                content2Label.fontSize -= 2;
                SetFontSize();
            }
            
        }

        private void onOk(object sender, EventArgs e)
        {
            // The callback is taken and cleared before the slide-out, so a second click during the
            // animation calls nothing.
            Action<bool> callback = onCallback;
            onCallback = null;
            CloseTween();
            if (callback != null)
            {
                callback(true);
            }
        }

        private void onCancle(object sender, EventArgs e)
        {
            Action<bool> callback = onCallback;
            onCallback = null;
            CloseTween();
            if (callback != null)
            {
                callback(false);
            }
        }

        private void onClose(object sender, EventArgs e)
        {
            // Closing runs no callback and leaves onCallback as it is.
            CloseTween();
        }

        /// <summary>
        ///关闭动画
        /// </summary>
        void CloseTween()
        {
            // Sets the factor to 1 and plays in reverse to slide back. The finish handler clears
            // itself and then hides, so Hide waits until the slide ends.
            tweenPosition.tweenFactor = 1;
            tweenPosition.PlayReverse();
            tweenPosition.SetOnFinished(() =>
            {
                tweenPosition.onFinished.Clear();
                Hide();
            });
        }
    }
}
