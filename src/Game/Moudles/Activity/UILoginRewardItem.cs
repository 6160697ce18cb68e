/*
 * Displays one day's login reward cell. The constructor loads the prefab, OnInitComponents finds
 * the day, amount, icon and status children, and SetData fills them from a bonus template and that
 * day's status.
 */
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Moudles.Reward;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Widget;

namespace Assets.Scripts.Game.Moudles.Activity
{
    class UILoginRewardItem : UIView
    {
        private UISprite daySprite;
        private UILabel moneyLabel;
        private Image rewardImage;
        private UISprite canGetSprite;
        private UISprite finishSprite;

        public UILoginRewardItem()
        {
            Load("Activity/UILoginRewardItem");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            daySprite = this.FindChildComponent<UISprite>("Sprite_Day");
            moneyLabel = this.FindChildComponent<UILabel>("Label_Money");
            rewardImage = this.FindChildComponent<Image>("Image_Reward");
            canGetSprite = this.FindChildComponent<UISprite>("Sprite_CanGet");
            finishSprite = this.FindChildComponent<UISprite>("Sprite_Finish");
        }

        /// <summary>
        /// A null template leaves the cell as it was. The day sprite name is built from the day
        /// number, so day 3 gives "text_3".
        /// </summary>
        public void SetData(LoginBonusTemplate loginBonusTemplate, bool isFinish, bool isCanReceive)
        {
            if (loginBonusTemplate == null) return;
            daySprite.spriteName = "text_" + loginBonusTemplate.day;
            // The amount is shown with an x prefix and formatted by DataUtils.SplitNum.
            moneyLabel.text = "x" + DataUtils.SplitNum(loginBonusTemplate.rewardCount);
            rewardImage.Source = ResourcePath.GetItemIcon(loginBonusTemplate.rewardIcon.ToString());
            canGetSprite.gameObject.SetActive(isCanReceive);
            // A finished day shows the finished mark, hides the amount and greys the icon.
            finishSprite.gameObject.SetActive(isFinish);
            moneyLabel.gameObject.SetActive(!isFinish);
            StyleManager.Singleton.SetButtonGray(rewardImage.gameObject, isFinish);
        }
    }
}
