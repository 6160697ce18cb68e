using System.Collections.Generic;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Widget;

namespace Assets.Scripts.Game.Moudles.Reward
{
    /// <summary>
    /// One reward cell of the reward windows: the item icon (or the money type's sprite when the
    /// reward has no icon id) and the amount.
    /// </summary>
    class UIRewardItem : UIView
    {
        private Image rewardImage;
        private UISprite rewardSprite;
        private UILabel countLabel;

        public UIRewardItem()
        {
            Load("Reward/UIRewardItem");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            rewardImage = this.FindChildComponent<Image>("Image_Reward");
            rewardSprite = this.FindChildComponent<UISprite>("Sprite_Reward");
            countLabel = this.FindChildComponent<UILabel>("Label_Count");
        }

        public void SetData(RewardData reward)
        {
            bool hasIcon = reward.HasIcon;
            rewardImage.gameObject.SetActive(hasIcon);
            rewardSprite.gameObject.SetActive(!hasIcon);
            if (hasIcon)
            {
                rewardImage.Source = ResourcePath.GetItemIcon(reward.Icon);
            }
            else
            {
                rewardSprite.spriteName = reward.SpriteName;
            }
            countLabel.text = "x" + DataUtils.SplitNum(reward.Count);
        }

        /// <summary>
        /// Shows the rewards in the grid, one cell each: cells are made as needed, reused on the
        /// next call, and the cells left over are hidden.
        /// </summary>
        public static void ShowList(UIGrid grid, List<UIRewardItem> items, List<RewardData> rewards)
        {
            int count = rewards == null ? 0 : rewards.Count;
            for (int i = 0; i < count; i++)
            {
                if (i >= items.Count)
                {
                    UIRewardItem item = new UIRewardItem();
                    item.SetParent(grid.transform);
                    items.Add(item);
                }
                items[i].IsActive = true;
                items[i].SetData(rewards[i]);
            }
            for (int i = count; i < items.Count; i++)
            {
                items[i].IsActive = false;
            }
            grid.repositionNow = true;
        }
    }
}
