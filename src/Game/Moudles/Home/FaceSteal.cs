/*
 * Shows the steal result panel: the target's portrait, name, VIP marker and stolen gold, all read
 * from the wheel model. Each OnShow puts the portrait back under CharIcon and plays the top move
 * animation, which moves the portrait under TopContent when it finishes. It then fills the labels
 * from the entry at stealTargetIndex, when the list exists and holds that index.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Widget;
using System.Collections.Generic;
using UnityEngine;


namespace Assets.Scripts.Game.Moudles.Home
{
    class FaceSteal : MoveWindow
    {
        private UIPlayerImageItem charImageItem;
        private UILabel goldLabel;
        private UILabel nameLabel;
        private UISprite vipSprite;
        private UILabel starLabel;
        private GameObject topRoot;
        private GameObject topContent;

        public FaceSteal()
        {
        }

        /// <summary>
        /// The star label is hidden at initialisation, and nothing here shows it again.
        /// </summary>
        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            goldLabel = FindChildComponent<UILabel>("Label_Gold");
            nameLabel = FindChildComponent<UILabel>("Label_Name");
            starLabel = FindChildComponent<UILabel>("Label_Star");
            vipSprite = FindChildComponent<UISprite>("Sprite_Vip");
            topRoot = FindChild("Top");
            topContent = FindChild("TopContent");
            charImageItem = new UIPlayerImageItem();
            charImageItem.SetParent(FindChild("CharIcon").transform);
            charImageItem.LocalPostion = new Vector3(0, 10);
            charImageItem.Size = 75;
            starLabel.gameObject.SetActive(false);
        }

        protected override void OnShow()
        {
            base.OnShow();
            startShowTop = false;
            startShowMove = false;
            // The portrait is reparented on every show because the animation callback below leaves
            // it under TopContent.
            charImageItem.SetParent(FindChild("CharIcon").transform);
            MoveManager.Singleton.PlayAnimation(topRoot, "Steal_MoveIcon", false, delegate ()
            {
                charImageItem.ViewRoot.transform.parent = topContent.transform;
            }, WrapMode.Once, true);

            List<MWheelCharInfo> charInfos = WheelModelLocator.Instance.stealEventCharInfos;
            if (charInfos != null)
            {
                int index = WheelModelLocator.Instance.stealTargetIndex;
                int numChar = charInfos.Count;
                // Only an index below the list count is read; otherwise the labels keep their
                // earlier values.
                if (numChar > index)
                {
                    MWheelSimpleInfo info = charInfos[index].simpleInfo;
                    goldLabel.text = DataUtils.SplitNum(info.stealGetMoney);
                    bool isVip = info.isVip;
                    charImageItem.SetData(info.icon, info.channelUserId, isVip, false);
                    // The colour is reset to white, and the VIP-dependent name text comes from
                    // GetNameColorByVIP.
                    nameLabel.color = Color.white;
                    nameLabel.text = RoleManager.Singleton.GetNameColorByVIP(isVip, info.name);
                    vipSprite.gameObject.SetActive(isVip);
                }
            }
        }
    }
}
