/*
 * Offers an energy reward. The tip texts depend on whether the player model reports a Facebook
 * connection. The get button hides the window and sends CSNewbieReceiveEnergy, and the close icon
 * only hides it. An Action passed as Data runs in OnHide, so it runs however the window is closed.
 */
using System;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;

namespace Assets.Scripts.Game.Moudles.Friend
{
    class WindowEngeryReward : TweenWindow
    {
        Action CallBack;

        UILabel tip1Label;
        UILabel tip2Label;
        UILabel tip3Label;

        public WindowEngeryReward()
        {

        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            
            tip1Label = FindChildComponent<UILabel>("Label_Tip1");
            tip2Label = FindChildComponent<UILabel>("Label_Tip2");
            tip3Label = FindChildComponent<UILabel>("Label_Tip3");

            SimpleButton button = FindChildComponent<SimpleButton>("ToggleButton_Get");

            button.Label = Lang.GetValue(MoudleName.activity, "btnRecevice");
            AddChildMouseClickEvent("IconButton_Close", OnClose);
            AddMouseClickEvent(button.gameObject, OnGet);
        }

        protected override void OnShow()
        {
            base.OnShow();
            if(Data!=null)
            {
                // The "as" cast leaves CallBack null when Data is not an Action.
                CallBack = Data as Action;
            }
            else
            {
                CallBack = null;
            }

            // A player who is not connected sees tips 1 to 3, and a connected player sees tips 4
            // to 6.
            if(!PlayerModelLocator.Instance.wasConnectedFB)
            {

                tip1Label.text = Lang.GetValue(MoudleName.friend, "guideEnergyTip1");
                tip2Label.text = Lang.GetValue(MoudleName.friend, "guideEnergyTip2");
                tip3Label.text = Lang.GetValue(MoudleName.friend, "guideEnergyTip3");
            }
            else
            {
                tip1Label.text = Lang.GetValue(MoudleName.friend, "guideEnergyTip4");
                tip2Label.text = Lang.GetValue(MoudleName.friend, "guideEnergyTip5");
                tip3Label.text = Lang.GetValue(MoudleName.friend, "guideEnergyTip6");
            }
        }

        private void OnGet(object sender, EventArgs e)
        {
            // Hide comes first, so CallBack runs in OnHide before the request is sent.
            Hide();
            NetManager.SendMessage(new CSNewbieReceiveEnergy());
        }

        private void OnClose(object sender, EventArgs e)
        {
            Hide();
        }

        /// <summary>
        /// Every hide path ends here, whether it comes from get or from close.
        /// </summary>
        protected override void OnHide()
        {
            base.OnHide();
            if (CallBack != null)
            {
                CallBack();
            }
        }
    }
}
