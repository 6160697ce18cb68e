/*
 * Shows the luck wheel rules. OnInitComponents wires the close and confirm buttons to hide the
 * window, and each OnShow rebuilds the text from localized lines and the activity's dates.
 */
using System;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;

namespace Assets.Scripts.Game.Moudles.Activity
{
    class WindowLuckWheelRule : TweenWindow
    {
        private UILabel contentLabel;

        public WindowLuckWheelRule()
        {
            
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            contentLabel = this.FindChildComponent<UILabel>("Label_Content");

            ToggleButton commit = this.FindChildComponent<ToggleButton>("ToggleButton_Commit");
            commit.Label = Lang.GetValue(MoudleName.common, "confirm");

            AddChildMouseClickEvent("IconButton_Close", OnClose);
            UIView.AddMouseClickEvent(commit.gameObject, OnClose);
        }

        protected override void OnShow()
        {
            base.OnShow();
            MActivityInfo info = ActivityManager.Singleton.GetActivityInfo(4);
            // Joins four rule lines with newlines. The fourth line is filled with a start-end
            // range built from the startTime and endTime of activity 4, the same type the wheel
            // window requests.
            contentLabel.text = Lang.GetValue(MoudleName.activity, "luckRule1") + "\n"
                + Lang.GetValue(MoudleName.activity, "luckRule2") + "\n"
                + Lang.GetValue(MoudleName.activity, "luckRule3") + "\n"
                + Lang.GetValue(MoudleName.activity, "luckRule4", string.Format("{0}-{1}", TimeUtils.GET_Y_M_D_NEW(info.startTime), TimeUtils.GET_Y_M_D_NEW(info.endTime))) + "\n";
        }

        private void OnClose(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
