/*
 * Shows the invite-reward window for an SCInviteTheReward passed in as Data, and claims the reward
 * by sending CSInviteTheReward.
 */
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Widget;
using System;
using Assets.Scripts.Core.World.UI;
namespace Assets.Scripts.Game.Moudles.Friend
{
    internal class WindowRequestComplete : TweenWindow
    {
        UILabel descLabel;
        SimpleButton getBtn;
        UILabel completeLabel;

        public WindowRequestComplete() : base()
        {

        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            descLabel = FindChildComponent<UILabel>("Label_Desc");
            getBtn = FindChildComponent<SimpleButton>("ToggleButton_Get");
            completeLabel = FindChildComponent<UILabel>("Label_Complete");

            AddChildMouseClickEvent("IconButton_Close", OnClose);
            UIView.AddMouseClickEvent(getBtn.gameObject, OnGet);
        }

        protected override void OnShow()
        {
            base.OnShow();
            // Data must be an SCInviteTheReward before the window is shown; show == 1 displays
            // only the complete label, and any other value shows the description and the Get
            // button.
            bool show = (Data as SCInviteTheReward).show == 1;
            descLabel.gameObject.SetActive(!show);
            completeLabel.gameObject.SetActive(show);
            getBtn.gameObject.SetActive(!show);
        }

        void OnGet(object sender, EventArgs e)
        {
            // Returns early when isFastDoubleClick(3000) reports a repeat click, and hides the
            // window before sending, so each accepted click sends one claim.
            if (GameUtils.isFastDoubleClick(3000)) return;
            Hide();
            CSInviteTheReward invite = new CSInviteTheReward();
            NetManager.SendMessage(invite);
        }

        void OnClose(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
