/*
 * One slot of the wheel, loaded from Home/UIWheelItem. It shows a reward sprite and either an item
 * name or, for star-gold events, a star icon with its text. SetData asks WheelManager for the
 * sprite name and text of a WheelTemplate and decides which parts are visible.
 */
using Assets.Scripts.Core.World.UI;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Home
{
    class WheelItem : UIView
    {
        #region 组件
        private UISprite rewardSprite;
        private UILabel itemNameLabel;
        private UISprite starSprite;
        private UILabel starTimesLabel;
        #endregion

        public WheelItem()
        {
            Load("Home/UIWheelItem");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            rewardSprite = FindChildComponent<UISprite>("Sprite_Item");
            itemNameLabel = FindChildComponent<UILabel>("Label_ItemName");
            starSprite = FindChildComponent<UISprite>("Sprite_Star");
            starTimesLabel = FindChildComponent<UILabel>("Label_StarTimes");
        }

        internal void SetData(Template.WheelTemplate wheelTemplate)
        {
            var spriteName = Manager.WheelManager.Singleton.GetSpriteByRewardType(wheelTemplate);
            var text = Manager.WheelManager.Singleton.GetEventNameByRewardType(wheelTemplate);

            // 设置图片
            if(!string.IsNullOrEmpty(spriteName))
            {
                rewardSprite.gameObject.SetActive(true);
                rewardSprite.spriteName = spriteName;
                rewardSprite.MakePixelPerfect();
            }
            else
            {
                rewardSprite.gameObject.SetActive(false);
            }

            // 显示设置
            var isStar = wheelTemplate.eventType == (int)Manager.WheelManager.WheelEventType.get_starGold;
            starSprite.gameObject.SetActive(isStar);
            itemNameLabel.gameObject.SetActive(!isStar);

            // 设置文字
            if(isStar)
            {
                starTimesLabel.text = text;
            }
            else
            {
                itemNameLabel.text = text;
            }
        }

        public string Text
        {
            set
            {
                // Writes the item name without changing which parts are visible.
                itemNameLabel.text = value;
            }
        }
    }
}
