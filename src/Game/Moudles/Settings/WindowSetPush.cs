/*
 * Asks the player whether to enable push and records the answer through SettingManager. Init fills
 * the title and a four-line tip from localised strings in the setting module and labels the two
 * toggle buttons from the common module. Yes and No both hide the window and then call
 * SetPushState with true or false; the close button only hides it, leaving the push state
 * unchanged.
 */
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Game.UI;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Settings
{
    class WindowSetPush : TweenWindow
    {
        public WindowSetPush()
        {
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            UILabel titleL = this.FindChildComponent<UILabel>("Label_TipTitle");
            UILabel tipL = this.FindChildComponent<UILabel>("Label_Tip");

            ToggleButton yesButton = this.FindChildComponent<ToggleButton>("ToggleButton_Yes");
            ToggleButton noButton = this.FindChildComponent<ToggleButton>("ToggleButton_No");

            titleL.text = Lang.GetValue(MoudleName.setting, "pushTitle");
            // Each of the four tip strings is followed by a newline, including the last, so the
            // text ends with an empty line.
            tipL.text = Lang.GetValue(MoudleName.setting, "pushTip1") + "\n" + Lang.GetValue(MoudleName.setting, "pushTip2")+ "\n" + Lang.GetValue(MoudleName.setting, "pushTip3") + "\n" 
                + Lang.GetValue(MoudleName.setting, "pushTip4") + "\n";
            yesButton.Label = Lang.GetValue(MoudleName.common, "yes");
            noButton.Label = Lang.GetValue(MoudleName.common, "no");
            

            this.AddChildMouseClickEvent("IconButton_Close", OnClose);
            UIView.AddMouseClickEvent(yesButton.gameObject, OnYes);
            UIView.AddMouseClickEvent(noButton.gameObject, OnNo);


        }

        void OnYes(object sender, System.EventArgs e)
        {
            this.Hide();
            // Hide runs before the state is saved, in both this and OnNo.
            SettingManager.Singleton.SetPushState(true);
        }

        void OnNo(object sender, System.EventArgs e)
        {
            this.Hide();
            SettingManager.Singleton.SetPushState(false);
        }

        private void OnClose(object sender, System.EventArgs e)
        {
            this.Hide();
        }
    }
}
