/*
 * Shows a list of rewards with an optional title and closes from both the close icon and the
 * confirm button. On every show it reads Data in either of two shapes. The cells are kept in
 * itemList between shows so UIRewardItem.ShowList can reuse them instead of creating new ones.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;

namespace Assets.Scripts.Game.Moudles.Reward
{
    /// <summary>
    /// Shows what an activity has just given the player. Data is the reward list, or an array of
    /// the reward list and the activity's name (RewardManager.OpenGetReward); the name is the
    /// title.
    /// </summary>
    class WindowGetReward : TweenWindow
    {
        private UILabel titleLabel;
        private UIGrid grid;
        /// <summary>
        /// This list is kept across shows: ShowList grows it as needed and hides the extra cells
        /// instead of rebuilding them.
        /// </summary>
        private List<UIRewardItem> itemList = new List<UIRewardItem>();

        public WindowGetReward()
        {
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            titleLabel = this.FindChildComponent<UILabel>("Label_Title");
            grid = this.FindChildComponent<UIGrid>("Grid");

            ToggleButton commit = this.FindChildComponent<ToggleButton>("ToggleButton_Commit");
            commit.Label = Lang.GetValue(MoudleName.common, "confirm");

            AddChildMouseClickEvent("IconButton_Close", OnClose);
            UIView.AddMouseClickEvent(commit.gameObject, OnClose);
        }

        protected override void OnShow()
        {
            base.OnShow();
            List<RewardData> rewards = Data as List<RewardData>;
            string activityName = string.Empty;
            // Data in the array shape fails the list cast above, so rewards stays null until
            // args[0] sets it. A bare list leaves args null and the title empty.
            object[] args = Data as object[];
            if (args != null)
            {
                rewards = args[0] as List<RewardData>;
                // A missing or null second entry gives an empty title, so the title from an
                // earlier show never lingers.
                activityName = args.Length > 1 && args[1] != null ? args[1].ToString() : string.Empty;
            }
            titleLabel.text = activityName;
            // A null rewards list shows no cells, because ShowList counts it as zero and hides
            // every cell it already has.
            UIRewardItem.ShowList(grid, itemList, rewards);
        }

        private void OnClose(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
