using System;
using System.Collections.Generic;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;

namespace Assets.Scripts.Game.Moudles.Reward
{
    /// <summary>
    /// Shows rewards waiting to be claimed. The receive button closes the window and runs the
    /// claim callback it was opened with; closing without receiving claims nothing.
    /// </summary>
    class WindowReceiveReward : TweenWindow
    {
        private UIGrid grid;
        private ToggleButton receiveBtn;
        private List<UIRewardItem> itemList = new List<UIRewardItem>();
        private Action callBack;

        public WindowReceiveReward()
        {
        }

        /// <summary>
        /// Opens the window on the rewards, on top of the window that offers them (which stays open
        /// to see the claim's answer); callback runs once, when the player receives them.
        /// </summary>
        public static void OpenReward(List<RewardData> rewards, Action callback)
        {
            WindowManager.ShowWindow((int)WindowEnum.WindowReceiveReward, new object[] { rewards, callback }, null, 1);
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            grid = this.FindChildComponent<UIGrid>("Grid");
            receiveBtn = this.FindChildComponent<ToggleButton>("ToggleButton_Get");
            receiveBtn.Label = Lang.GetValue(MoudleName.message, "btnReceive");

            AddChildMouseClickEvent("IconButton_Close", OnClose);
            UIView.AddMouseClickEvent(receiveBtn.gameObject, OnReceive);
        }

        protected override void OnShow()
        {
            base.OnShow();
            List<RewardData> rewards = null;
            callBack = null;
            object[] args = Data as object[];
            if (args != null)
            {
                rewards = args[0] as List<RewardData>;
                callBack = args.Length > 1 ? args[1] as Action : null;
            }
            UIRewardItem.ShowList(grid, itemList, rewards);
        }

        private void OnReceive(object sender, EventArgs e)
        {
            // The callback is taken first, so a second click while closing claims nothing more.
            Action receive = callBack;
            callBack = null;
            Hide();
            if (receive != null)
            {
                receive();
            }
        }

        private void OnClose(object sender, EventArgs e)
        {
            callBack = null;
            Hide();
        }
    }
}
