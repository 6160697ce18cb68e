/*
 * Holds a general confirm dialog, loaded from "Common/GameAlert" and set up from an AlertParams
 * passed as Data. Submit and cancel hide the dialog and then call the stored callback with true or
 * false. The exit icon only hides it. When hasRefuse is false, the cancel button is hidden and
 * submit moves to the midpoint between the two button positions cached at init. AlertParams
 * carries the text, the callback and the layout flags, and its constructor fills in the defaults.
 */
using System;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Common
{
    public class TipGameAlert : UIWindow
    {
        UISprite titleSprite;//标题
        UILabel contentLabel;//提示内容

        ToggleButton buttonYes;
        ToggleButton buttonCancle;

        SelectBox selectBox;
        UILabel labelNoRemmind;

        /// <summary>
        /// Replaced from AlertParams on every show. It is not cleared after it has been called.
        /// </summary>
        private Action<bool> onCallback;

        Vector3 yesPosCached;
        Vector3 midPosCached;
        public TipGameAlert()
        {
            Load("Common/GameAlert");

        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            labelNoRemmind = FindChildComponent<UILabel>("Label_NoRemmind");
            if (labelNoRemmind != null)
            {
                labelNoRemmind.text = Lang.GetValue(MoudleName.common, "notShowTip");
            }
            contentLabel = FindChildComponent<UILabel>("Label_Content");
            titleSprite = FindChildComponent<UISprite>("Sprite_Title");
            buttonYes = FindChildComponent<ToggleButton>("Btn_Submit");
            buttonCancle = FindChildComponent<ToggleButton>("Btn_Cancle");

            yesPosCached = buttonYes.transform.localPosition;
            // Halfway between the prefab positions of submit and cancel. Submit at (150,0) and
            // cancel at (-150,0) give (0,0).
            midPosCached = (yesPosCached + buttonCancle.transform.localPosition) * 0.5f;

            AddChildMouseClickEvent("Btn_Submit", onOk);
            AddChildMouseClickEvent("Btn_Cancle", onCancle);
            AddChildMouseClickEvent("IconButton_Exit", onClose);

            selectBox = FindChildComponent<SelectBox>("SelectBox");
        }

        protected override void OnShow()
        {
            // A direct cast, so Data must be an AlertParams.
            AlertParams alertParams = (AlertParams)Data;
            onCallback = alertParams.callback;
           
            // Uses the prefab position when there are two buttons and the midpoint for a single
            // button.
            buttonYes.transform.localPosition = alertParams.hasRefuse ? yesPosCached : midPosCached;
            buttonCancle.gameObject.SetActive(alertParams.hasRefuse);

            // The isExitGame flag picks the title sprite, and MakePixelPerfect then resizes it to
            // that sprite.
            titleSprite.spriteName = alertParams.isExitGame ? "text_quit" : "text_prompt";
            titleSprite.MakePixelPerfect();
            buttonYes.Label = alertParams.labelOk;
            // The labels are set even when the cancel button is hidden.
            buttonCancle.Label = alertParams.labelCancle;
            contentLabel.pivot = UIWidget.Pivot.Center;

            contentLabel.text = alertParams.content;
            // The select box is optional in the prefab, so it is only toggled when it was found.
            if (selectBox != null)
            {
                selectBox.gameObject.SetActive(alertParams.isShowTip);
            }
        }

        private void onOk(object sender, EventArgs e)
        {
            Hide();
            if (onCallback != null)
            {
                onCallback(true);
            }
        }

        private void onCancle(object sender, EventArgs e)
        {
            Hide();
            if (onCallback != null)
            {
                onCallback(false);
            }
        }

        /// <summary>
        /// No callback runs here, so the caller gets neither true nor false.
        /// </summary>
        private void onClose(object sender, EventArgs e)
        {
            Hide();
        }
    }


    public class AlertParams
    {
        public string title;//标题
        public string content;//提示内容
        public Action<bool> callback;
        public bool hasRefuse;//有拒绝选项

        public string labelOk;//确定按钮文本
        public string labelCancle;//取消按钮文本
        public bool isShowTip;

        public bool isExitGame;//退出游戏提示

        /// <summary>
        /// By default this gives a two-button prompt with null button labels and no tip box.
        /// </summary>
        public AlertParams(string title, string content, Action<bool> callback = null, bool hasRefuse = true, string labelOk = null, string labelCancle = null, bool isShowTip = false, bool isExitGame = false)
        {
            this.title = title;
            this.content = content;
            this.callback = callback;
            this.hasRefuse = hasRefuse;
            this.labelOk = labelOk;
            this.labelCancle = labelCancle;
            this.isShowTip = isShowTip;
            this.isExitGame = isExitGame;
        }
    }
}
