/*
 * Displays one luck wheel slot. The constructor loads the prefab, SetData fills the icon and
 * formatted reward count from a wheel reward template, and ShowSelect switches the highlight on or
 * off as the spin passes.
 */
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Widget;

namespace Assets.Scripts.Game.Moudles.Activity
{
    class UILuckItem : UIView
    {
        private Image rewardImage;
        private UILabel rewardNumLabel;
        private UISprite greySprite;
        private UISprite selectSprite;

        public UILuckItem()
        {
            Load("Activity/UILuckItem");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            rewardImage = this.FindChildComponent<Image>("Image_Reward");
            rewardNumLabel = this.FindChildComponent<UILabel>("Label_Num");
            greySprite = this.FindChildComponent<UISprite>("Sprite_Grey");
            selectSprite = this.FindChildComponent<UISprite>("Sprite_Select");
        }

        /// <summary>
        /// Reads the template without a null check. The wheel window calls it only for slots that
        /// have a template.
        /// </summary>
        public void SetData(LuckWheelRewardTemplate luckWheelRewardTemplate)
        {
            rewardImage.Source = ResourcePath.GetItemIcon(luckWheelRewardTemplate.rewardIcon.ToString());
            rewardNumLabel.text = DataUtils.FormatRound(luckWheelRewardTemplate.rewardCount, true, 0);
        }

        public void ShowSelect(bool show)
        {
            // The two overlays are set opposite to each other, so exactly one is active after each
            // call.
            selectSprite.gameObject.SetActive(show);
            greySprite.gameObject.SetActive(!show);
        }
    }
}
