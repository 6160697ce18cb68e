/*
 * Shows a summary card for another player from the Message.MWheelSimpleInfo set as Data: an
 * avatar, a star count, a VIP mark and a name. OnInitComponents builds the avatar as a separate
 * UIPlayerImageItem under the view root and finds the labels and sprite by child name. OnData
 * fills them each time Data is set.
 */
using Assets.Scripts.Core.World.UI;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Home
{
    class TargetCharInfo : UIWindow
    {
        #region 组件
        // 人物头像
        private UIPlayerImageItem charImageItem;
        // 人物星级
        private UILabel starLabel;
        // 人物名
        private UILabel nameLabel;
        // Vip状态
        private UISprite vipSprite;
        #endregion

        public TargetCharInfo()
        {
            Load("Home/TargetCharInfo");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            charImageItem = new UIPlayerImageItem();
            charImageItem.SetParent(ViewRoot.transform);
            // Fixed avatar layout: placed at (-165, 405), icon 96 square, depth 33, so the frame
            // takes depth 33 and the icon 34.
            charImageItem.LocalPostion = new Vector3(-165, 405);
            charImageItem.Size = 96;
            charImageItem.Depth = 33;

            starLabel = FindChildComponent<UILabel>("Label_PlayerStar");
            nameLabel = FindChildComponent<UILabel>("Label_PlayerName");
            vipSprite = FindChildComponent<UISprite>("Sprite_Vip");
        }

        protected override void OnData()
        {
            base.OnData();

            // Null data leaves the previous display as it was.
            if(Data == null) { return; }

            var lInfo = Data as Message.MWheelSimpleInfo;

            // 显示星级
            starLabel.text = lInfo.star.ToString();

            // 是否显示Vip
            var isVip = lInfo.isVip;
            vipSprite.gameObject.SetActive(isVip);

            // 设置头像
            charImageItem.SetData(lInfo.icon, lInfo.channelUserId, isVip);

            //设置名字颜色
            nameLabel.color = UnityEngine.Color.white;
            nameLabel.text =Manager.RoleManager.Singleton.GetNameColorByVIP(isVip, lInfo.name);
            // The name moves to x 25 for VIP players and to x 52 otherwise, keeping its current y.
            nameLabel.transform.localPosition = new Vector3((isVip ? 25 : 52), nameLabel.transform.localPosition.y);
        }
    }
}
