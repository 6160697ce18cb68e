/*
 * Presents the puzzle completion reward: three reward slots, a share button and a claim button.
 * OnShow fills the slots from the first three recharge bonus entries in ActivityModelLocator.
 * Claiming sends CSTreasureFragBonus, and the SCTreasureFragBonus reply shows a success bubble,
 * sends a red-tip request and hides the window. RewardItem wraps an existing child object of this
 * window and picks an icon for each bonus type from the piece config or the reward template.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Reward;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Widget;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Activity
{
    using Core.World.UI;
    using Net;

    public class WindowPuzzleReward : TweenWindow
    {
        ToggleButton toggleButton_Share;
        ToggleButton toggleButton_Commit;

        RewardItem rewardItem1;
        RewardItem rewardItem2;
        RewardItem rewardItem3;

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            toggleButton_Share = FindChildComponent<ToggleButton>("ToggleButton_Share");
            toggleButton_Share.Label = Lang.GetValue(MoudleName.reward, "share");

            toggleButton_Commit = FindChildComponent<ToggleButton>("ToggleButton_Commit");
            toggleButton_Commit.Label = Lang.GetValue(MoudleName.activity, "puzzleOK");

            rewardItem1 = new RewardItem(FindChild("RewardItem1"));
            rewardItem2 = new RewardItem(FindChild("RewardItem2"));
            rewardItem3 = new RewardItem(FindChild("RewardItem3"));

            AddChildMouseClickEvent("IconButton_Close", OnClose);

            AddMouseClickEvent(toggleButton_Share.gameObject, OnShare);
            AddMouseClickEvent(toggleButton_Commit.gameObject, OnCommit);
            NotificationManager.Instance.Subscribe("SCTreasureFragBonus", SCTreasureFragBonus);
        }

        /// <summary>
        /// The reply body is not read, so any SCTreasureFragBonus notification is treated as a
        /// successful claim.
        /// </summary>
        void SCTreasureFragBonus(MessageObject eb)
        {
            BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.message, "receiveSucc"));

            CSSingleRedTips cs = new CSSingleRedTips();
            cs.type = 15;
            NetManager.SendMessage(cs);

          
            Hide();
            

        }

        protected override void OnShow()
        {
            base.OnShow();
            InitData();
        }

        void InitData()
        {
            List<MActivityRechargeBonusInfo> rewardList = ActivityModelLocator.Singleton.mActivityRechargeBonusInfos;
            // Slots are filled only when at least three entries exist; with fewer, all three keep
            // whatever they showed before.
            if (rewardList != null && rewardList.Count >= 3)
            {
                rewardItem1.SetData(rewardList[0]);
                rewardItem2.SetData(rewardList[1]);
                rewardItem3.SetData(rewardList[2]);
            }
        }

        void OnCommit(object sender, EventArgs e)
        {
            NetManager.SendMessage(new CSTreasureFragBonus());
        }

        void OnShare(object sender, EventArgs e)
        {
            // Shares the localized puzzle-piece title and content through ShareManager.
            ShareManager.Singleton.ShareContent(Lang.GetValue(MoudleName.activity, "puzzlePieceTitle"), Lang.GetValue(MoudleName.activity, "puzzlePieceContent"), "7", null);
        }

        void OnClose(object sender, EventArgs e)
        {
            Hide();
        }
    }

    /// <summary>
    /// Adapts an already-instantiated child GameObject as a small UIWindow by assigning it as
    /// ViewRoot instead of loading a prefab.
    /// </summary>
    class RewardItem : UIWindow
    {
        Widget.Image texture_Item;
        UILabel label_Count;

        public RewardItem(GameObject go)
        {
            ViewRoot = go;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            texture_Item = FindChildComponent<Widget.Image>("Texture_Item");
            label_Count = FindChildComponent<UILabel>("Label_Count");
        }

        public void SetData(MActivityRechargeBonusInfo data)
        {
            if (data == null)
                return;

            int type = data.bonusType;
            int value =(int)data.bonusNumber;
            int itemId = 0;
            // Both gold types share the coin icon and energy has its own, both read from the piece
            // config template; every other type looks up its icon in the reward template.
            if(type==(int)RewardManager.MoneyType.goldofgift|| type == (int)RewardManager.MoneyType.goldofcharge)
            {
                itemId = ActivityManager.Singleton.GetPieceConfigTemplete().iconCoin;

            }else if(type == (int)RewardManager.MoneyType.energy)
            {
                itemId = ActivityManager.Singleton.GetPieceConfigTemplete().iconEnergy;
            }
            else
            {
                PuzzlePieceRewardTemplete item = Manager.ActivityManager.Singleton.GetPuzzlePieceRewardTempleteByType(type);
                // An unknown type returns early and leaves the slot's icon and count as they were.
                if (item == null)
                    return;
                itemId = item.iconId;
            }
            // The numeric icon id is turned into a resource path by ResourcePath.GetItemIcon, and
            // the count shows the int-cast bonusNumber.
            texture_Item.Source = ResourcePath.GetItemIcon(itemId.ToString());
            label_Count.text = value.ToString();
        }
    }
}
