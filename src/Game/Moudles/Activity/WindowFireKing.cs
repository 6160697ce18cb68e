/*
 * Builds the fire-ranking activity screens. MyRankInfos wraps an existing panel and shows the
 * player's own attack count, rank, rank change and a reward-claim toggle. UIFireKingItem fills one
 * leaderboard row from an MAttackTimesInfo, with special art for the top three. WindowFireKingRule
 * writes the rule text with the activity's date ranges and lists the reward tiers that start
 * within the top three. Each tier is drawn by a UIFireRuleRewardItem.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Moudles.Activitys;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Widget;

namespace Assets.Scripts.Game.Moudles.Activity
{
    /// <summary>
    /// Takes an existing GameObject as its root instead of loading a prefab, so the caller owns the
    /// panel and must construct this before the components are looked up.
    /// </summary>
    class MyRankInfos : UIWindow
    {
        UIPlayerImageItem charImageItem;
        SimpleLabel fireLabel;
        SimpleLabel rankLabel;
        UISprite stateSprite;
        UILabel stateLabel;
        Image flagImage;
        UISprite cupSprite;
        ToggleButton rewardBtn;

        public MyRankInfos(UnityEngine.GameObject obj)
        {
            ViewRoot = obj;
        }

        /// <summary>
        /// The portrait is created in code and placed at a fixed offset and depth, not found in the
        /// hierarchy. Every other widget must exist under ViewRoot with the exact child name, or
        /// the later lookups and Title assignments fail.
        /// </summary>
        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            charImageItem = new UIPlayerImageItem();
            charImageItem.SetParent(ViewRoot.transform);
            charImageItem.LocalPostion = new UnityEngine.Vector3(-215, -25);
            charImageItem.Size = 96;
            charImageItem.Depth = 10;
            fireLabel = FindChildComponent<SimpleLabel>("SimpleLabel_Fire");
            rankLabel = FindChildComponent<SimpleLabel>("SimpleLabel_Rank");
            stateSprite = FindChildComponent<UISprite>("Sprite_State");
            stateLabel = FindChildComponent<UILabel>("Label_State");
            cupSprite = FindChildComponent<UISprite>("Sprite_Cup");
            rewardBtn = FindChildComponent<ToggleButton>("ToggleButton_Reward");
            flagImage = FindChildComponent<Image>("Image_Flag");
            fireLabel.Title = Lang.GetValue(MoudleName.activity, "fireNum");
            rankLabel.Title = Lang.GetValue(MoudleName.activity, "fireRank");
            rewardBtn.Label = Lang.GetValue(MoudleName.activity, "fireGetReward");
            UIView.AddMouseClickEvent(rewardBtn.gameObject, OnReward);
        }

        /// <summary>
        /// A rank of zero or below means the player is unranked and shows the localized
        /// "noHaveRank" text instead of a number. The change label is blank when rankChanged is 0,
        /// so only real moves show digits, for example -2 or 3. When isRewardState is true the
        /// claim button replaces both the cup and the rank-change arrow.
        /// </summary>
        public void SetData(MAttackTimesInfo attackTimesInfo, bool isRewardState)
        {
            if (attackTimesInfo.rank <= 0)
            {
                rankLabel.Content = Lang.GetValue(MoudleName.rank, "noHaveRank");
            }
            else
            {
                rankLabel.Content = attackTimesInfo.rank.ToString();
            }
            fireLabel.Content = attackTimesInfo.attackTimes.ToString();
            stateSprite.spriteName = ActivityManager.Singleton.GetFireKingSpriteByChange(attackTimesInfo.rankChanged);
            stateSprite.MakePixelPerfect();
            stateLabel.text = attackTimesInfo.rankChanged != 0 ? attackTimesInfo.rankChanged.ToString() : string.Empty;
            charImageItem.SetData(attackTimesInfo.icon, attackTimesInfo.channelUserId, attackTimesInfo.isVip, false);
            flagImage.Source = ResourcePath.GetFlagImage(attackTimesInfo.flag.ToString());
            rewardBtn.gameObject.SetActive(isRewardState);
            cupSprite.gameObject.SetActive(!isRewardState);
            stateSprite.gameObject.SetActive(!isRewardState);
        }

        /// <summary>
        /// Swaps the claim button back to the cup once the prize is taken. The state arrow is not
        /// turned back on here, so it stays hidden until the next SetData with isRewardState false.
        /// </summary>
        public void HideReward()
        {
            rewardBtn.gameObject.SetActive(false);
            cupSprite.gameObject.SetActive(true);
        }

        /// <summary>
        /// Only sends the claim request with type 1. The button stays visible until the caller
        /// reacts to the server and calls HideReward or SetData.
        /// </summary>
        void OnReward(object sender, EventArgs e)
        {
            CSReceivePrize cs = new CSReceivePrize();
            cs.type = 1;
            NetManager.SendMessage(cs);
        }

    }

    /// <summary>
    /// One leaderboard row. Its prefab is loaded in the constructor, and it is filled whenever the
    /// list assigns Data, which must be an MAttackTimesInfo.
    /// </summary>
    class UIFireKingItem : ListItem
    {
        UILabel rankLabel;
        UISprite rankSprite;
        UISprite kingSprite;
        Image flagImage;
        UISprite vipSprite;
        UIPlayerImageItem charImageItem;
        UILabel nameLabel;
        UISprite stateSprite;
        UILabel stateLabel;
        UILabel fireLabel;

        public UIFireKingItem()
        {
            Load("Activity/UIFireKingItem");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            rankLabel = FindChildComponent<UILabel>("Label_Rank");
            rankSprite = FindChildComponent<UISprite>("Sprite_Rank");
            kingSprite = FindChildComponent<UISprite>("Sprite_King");
            flagImage = FindChildComponent<Image>("Image_Flag");
            vipSprite = FindChildComponent<UISprite>("Sprite_VIP");
            charImageItem = new UIPlayerImageItem();
            charImageItem.SetParent(ViewRoot.transform);
            charImageItem.LocalPostion = new UnityEngine.Vector3(-130, 0);
            charImageItem.Size = 90;
            charImageItem.Depth = 10;
            nameLabel = FindChildComponent<UILabel>("Label_PlayerName");
            stateLabel = FindChildComponent<UILabel>("Label_State");
            stateSprite = FindChildComponent<UISprite>("Sprite_State");
            fireLabel = FindChildComponent<UILabel>("Label_AttackTimes");
        }

        protected override void OnData()
        {
            base.OnData();
            MAttackTimesInfo data = Data as MAttackTimesInfo;
            // Ranks up to 3 use sprite art named after the rank instead of the number label. Rank
            // 2, for example, gives "text_2" and crown "king_2". Higher ranks show plain digits
            // and no crown.
            int rank = data.rank;
            if (rank <= 3)
            {
                rankSprite.gameObject.SetActive(true);
                rankLabel.gameObject.SetActive(false);
                rankSprite.spriteName = "text_" + rank;
                kingSprite.gameObject.SetActive(true);
                kingSprite.spriteName = "king_" + rank;
                kingSprite.MakePixelPerfect();
            }
            else
            {
                rankSprite.gameObject.SetActive(false);
                rankLabel.gameObject.SetActive(true);
                rankLabel.text = rank.ToString();
                kingSprite.gameObject.SetActive(false);
            }

            bool isVip = data.isVip;
            charImageItem.SetData(data.icon, data.channelUserId, isVip, false);
            // The color is reset to white so that the color returned by GetNameColorByVIP, applied
            // through the label text, is not tinted by a color left over from a recycled row.
            nameLabel.color = UnityEngine.Color.white;
            nameLabel.text = RoleManager.Singleton.GetNameColorByVIP(isVip, data.name);
            flagImage.Source = ResourcePath.GetFlagImage(data.flag.ToString());
            vipSprite.gameObject.SetActive(isVip);
            stateSprite.spriteName = ActivityManager.Singleton.GetFireKingSpriteByChange(data.rankChanged);
            stateSprite.MakePixelPerfect();
            stateLabel.text = data.rankChanged != 0 ? data.rankChanged.ToString() : string.Empty;
            fireLabel.text = data.attackTimes.ToString();
        }
    }

    /// <summary>
    /// Rule and reward popup. The reward list is built once at init from the reward templates. The
    /// rule text is rebuilt on every show, because the activity dates can change between openings.
    /// </summary>
    class WindowFireKingRule : TweenWindow
    {
        UIScrollView scrollView;
        UITable table;
        UILabel contentLabel;
        UIGrid contentGrid;
        List<UIFireRuleRewardItem> items;

        public WindowFireKingRule()
        {

        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            scrollView = FindChildComponent<UIScrollView>("Scroll View");
            table = FindChildComponent<UITable>("Table");
            contentLabel = FindChildComponent<UILabel>("Label_Content");
            UILabel rewardTitle = FindChildComponent<UILabel>("Label_RewardTitle");
            contentGrid = FindChildComponent<UIGrid>("Grid");
            ToggleButton confirmBtn = FindChildComponent<ToggleButton>("ToggleButton_Commit");
            AddChildMouseClickEvent("IconButton_Close", OnClose);
            UIView.AddMouseClickEvent(confirmBtn.gameObject, OnClose);
            confirmBtn.Label = Lang.GetValue(MoudleName.common, "confirm");
            rewardTitle.text = Lang.GetValue(MoudleName.activity, "fireRewardTitle");
            items = new List<UIFireRuleRewardItem>();
            List<Template.FireActivityRewardTemplete> fireActivityRewardTemplates = ActivityManager.Singleton.GetFireActivityRewardTempletes;
            // Only tiers whose upper rank bound is 3 or better get a row, so tiers that begin
            // below third place are left out of this popup. The grid is flagged to lay the rows
            // out again afterwards.
            foreach (var item in fireActivityRewardTemplates)
            {
                if (item.rankTopLimit <= 3)
                {
                    UIFireRuleRewardItem uiFireRuleRewardItem = new UIFireRuleRewardItem();
                    items.Add(uiFireRuleRewardItem);
                    uiFireRuleRewardItem.SetParent(contentGrid.transform);
                    uiFireRuleRewardItem.SetData(item);
                }
            }
            contentGrid.repositionNow = true;
        }

        protected override void OnShow()
        {
            base.OnShow();
            MActivityInfo activityInfo = ActivityManager.Singleton.GetActivityInfo((int)ActivityManager.ActivityType.fireKing);
            // Six localized rule lines joined with newlines. fireRule5 receives the span from
            // start to prize time and fireRule6 the span from prize time to end, each formatted as
            // "date-date".
            contentLabel.text = Lang.GetValue(MoudleName.activity, "fireRule1") + "\n" + Lang.GetValue(MoudleName.activity, "fireRule2") + "\n"
                                       + Lang.GetValue(MoudleName.activity, "fireRule3") + "\n" + Lang.GetValue(MoudleName.activity, "fireRule4") + "\n"
                                       + Lang.GetValue(MoudleName.activity, "fireRule5", string.Format("{0}-{1}", TimeUtils.GET_Y_M_D_NEW(activityInfo.startTime), TimeUtils.GET_Y_M_D_NEW(activityInfo.prizeTime))) + "\n"
                                       + Lang.GetValue(MoudleName.activity, "fireRule6", string.Format("{0}-{1}", TimeUtils.GET_Y_M_D_NEW(activityInfo.prizeTime), TimeUtils.GET_Y_M_D_NEW(activityInfo.endTime)));
            // The table and scroll view are fixed up after a 0.1 second delay. This lets the label
            // take its new text size first, so the layout and scroll start reflect the full rule
            // text.
            GameUtils.DelayExcute(0.1f, () =>
            {
                table.repositionNow = true;
                scrollView.ResetPosition();
            });
        }

        void OnClose(object sender, EventArgs e)
        {
            Hide();
        }

    }

    class UIFireRuleRewardItem : UIView
    {
        UILabel rankLabel;
        UILabel energyLabel;
        UILabel goldLabel;
        UISprite energySprite;
        UISprite goldSprite;
        UISprite fireSprite;
        UnityEngine.GameObject titleRoot;
        public UIFireRuleRewardItem()
            : base()
        {
            Load("Activity/UIFireRuleRewardItem");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            rankLabel = FindChildComponent<UILabel>("Label_Rank");
            energyLabel = FindChildComponent<UILabel>("Label_EnergyCount");
            goldLabel = FindChildComponent<UILabel>("Label_GoldCount");
            energySprite = FindChildComponent<UISprite>("Sprite_Energy");
            goldSprite = FindChildComponent<UISprite>("Sprite_Gold");
            fireSprite = FindChildComponent<UISprite>("Sprite_FireTitle");
            titleRoot = FindChild("Title");
        }

        /// <summary>
        /// Energy is shown as a raw number and gold through FormatRound. The icons come from the
        /// money-type sprite lookup.
        /// </summary>
        public void SetData(Template.FireActivityRewardTemplete fireActivityRewardTemplete)
        {
            energyLabel.text = fireActivityRewardTemplete.energy.ToString();
            goldLabel.text = DataUtils.FormatRound(fireActivityRewardTemplete.gold, false);
            energySprite.spriteName = RewardManager.Singleton.GetSpriteByMoneyType((int)RewardManager.MoneyType.energy);
            goldSprite.spriteName = RewardManager.Singleton.GetSpriteByMoneyType((int)RewardManager.MoneyType.goldofgift);
            // A tier covering a single rank shows just that rank and its title sprite, and the
            // title area is hidden when the title lookup returns an empty string. A range such as
            // top 4, bottom 10 shows "4-10" and never shows a title.
            if (fireActivityRewardTemplete.rankTopLimit == fireActivityRewardTemplete.rankBottomLimit)
            {
                rankLabel.text = fireActivityRewardTemplete.rankTopLimit.ToString();
                string titleStr = ActivityManager.Singleton.GetFireKingTitleById(fireActivityRewardTemplete.titleId);
                titleRoot.gameObject.SetActive(!string.IsNullOrEmpty(titleStr));
                fireSprite.spriteName = titleStr;
            }
            else
            {
                rankLabel.text = string.Format("{0}-{1}", fireActivityRewardTemplete.rankTopLimit, fireActivityRewardTemplete.rankBottomLimit);
                titleRoot.gameObject.SetActive(false);
            }
        }

    }
}
