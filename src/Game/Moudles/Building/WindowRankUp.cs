/*
 * Shows two players swapping rank positions, using the SCFriendRankChanged passed as Data. Each
 * UIRankUpItem first shows one player with the other player's rank. The completion callback of the
 * "Build_RankUp" animation then gives each player its own rank. With fewer than two entries the
 * window hides at once; otherwise it schedules its own Hide after a delay of 2.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Building
{
    class WindowRankUp : UIWindow
    {
        Transform itemRoot1, itemRoot2;

        UIRankUpItem rankUpItem1, rankUpItem2;
        GameObject tweenRoot;
        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            
            itemRoot1 = FindChild("Item1").transform;
            itemRoot2 = FindChild("Item2").transform;
            tweenRoot = FindChild("TweenRoot");
            rankUpItem1 = new UIRankUpItem(FindChild("UIRankUpItem1"), true);
            rankUpItem2 = new UIRankUpItem(FindChild("UIRankUpItem2"), false);
            rankUpItem1.SetParent(itemRoot1);
            rankUpItem2.SetParent(itemRoot2);

        }


        protected override void OnShow()
        {
            base.OnShow();
            // Both rows are moved back to fixed spots on every show: the upper row at y 60 and the
            // lower row at y -270.
            itemRoot1.localPosition = new Vector3(0, 60);
            itemRoot2.localPosition = new Vector3(0, -270);
            SCFriendRankChanged scFriendRankChanged = Data as SCFriendRankChanged;
            List<MStartRankInfo> starInfoList = scFriendRankChanged.starInfoList;
            // Two entries are needed, because entries 0 and 1 are both indexed.
            if(starInfoList == null || starInfoList.Count<=1)
            {
                Hide();
                return;
            }
            // Suppose entry 0 is player A with rank 4 and entry 1 is player B with rank 5. Before
            // the animation, row 1 shows B with 4 and row 2 shows A with 5. After it, row 2 shows
            // A with 4 and row 1 shows B with 5.
            rankUpItem1.SetData(starInfoList[1], starInfoList[0].rank);
            rankUpItem2.SetData(starInfoList[0], starInfoList[1].rank);
            MoveManager.Singleton.PlayAnimation(tweenRoot, "Build_RankUp", false, () =>
            {
                rankUpItem2.SetData(starInfoList[0], starInfoList[0].rank);
                rankUpItem1.SetData(starInfoList[1], starInfoList[1].rank);
            }, WrapMode.Once, true);

            GameUtils.DelayExcute(2, Hide);
        }
    }

    /// <summary>
    /// One row of the rank swap: an avatar, a rank number, a name and a flag, filled from
    /// MStartRankInfo.
    /// </summary>
    class UIRankUpItem : UIView
    {
        UIPlayerImageItem charImageItem;
        UILabel rankLabel;
        UILabel nameLabel;
        Image flagImage;
        /// <summary>
        /// Picks the avatar side in OnInitComponents.
        /// </summary>
        bool isRight;
        public UIRankUpItem(GameObject obj, bool isRight)
        {
            this.isRight = isRight;
            ViewRoot = obj;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            charImageItem = new UIPlayerImageItem();
            charImageItem.SetParent(FindChild("Common").transform);
            charImageItem.Size = 124;
            charImageItem.Depth = 20;
            // A right-hand row puts the avatar at x 265, and any other row at x -200.
            charImageItem.LocalPostion = !isRight ? new Vector3(-200, 0) : new Vector3(265, 0);

            rankLabel = FindChildComponent<UILabel>("Label_RankNum");
            nameLabel = FindChildComponent<UILabel>("Label_Name");
            flagImage = FindChildComponent<Image>("Image_Flag");
        }

        /// <summary>
        /// The rank is passed in separately, so a row can show a rank that is not the player's own.
        /// </summary>
        public void SetData(MStartRankInfo rankInfo, int rank)
        {
            MWheelSimpleInfo wheelSimpleInfo = rankInfo.starRankInfo;
            // When starRankInfo is null the row keeps whatever it showed before.
            if (wheelSimpleInfo != null)
            {
                rankLabel.text = rank.ToString();
                bool isVip =wheelSimpleInfo.isVip;
                charImageItem.SetData(wheelSimpleInfo.icon, wheelSimpleInfo.channelUserId, isVip);
                // The name goes through GetNameByLength before it is displayed.
                nameLabel.text = RoleManager.Singleton.GetNameByLength(wheelSimpleInfo.name);
                flagImage.Source = ResourcePath.GetFlagImage(wheelSimpleInfo.flag.ToString());
            }
        }
    }
}
