/*
 * Shows a ranking list for activity type 1 with the player's own rank row, an activity period
 * label, and share, rule and close buttons. Showing the window sends a CSActivity request and
 * hides the list and the self row until the SCActivityAttackTimes notification arrives and fills
 * them. Both server notifications are subscribed on attach and removed on detach. A
 * SCReceivePrizeAttackTimes notification shows the gained rewards, hides the self row's reward and
 * sends a red-tips message for the activity.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Reward;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Activity
{
    class WindowFireKingActivity : TweenWindow
    {
        private UIList list;
        private MyRankInfos rankInfos;
        private int activityType;
        private UILabel timeLabel;
        private TimerClock timerClock;

        public WindowFireKingActivity()
        {
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            ToggleButton button1 = this.FindChildComponent<ToggleButton>("ToggleButton_Share");
            ToggleButton button2 = this.FindChildComponent<ToggleButton>("ToggleButton_Rule");

            this.list = this.FindChildComponent<UIList>("List");
            // Rows are UIFireKingItem instances; SCActivityAttackTimes later binds
            // MAttackTimesInfo entries to them through SetDataProvider.
            this.list.Initialize<UIFireKingItem>(10);
            rankInfos = new MyRankInfos(this.FindChild("SelfInfos"));
            timeLabel = this.FindChildComponent<UILabel>("Label_Time");

            button1.Label = Lang.GetValue(MoudleName.activity, "fireDrag");
            // The [u] and [/u] tags wrap the localized rule text so it renders underlined.
            button2.Label = "[u]" + Lang.GetValue(MoudleName.activity, "rule") + "[/u]";

            this.AddChildMouseClickEvent("IconButton_Close", OnClose);
            UIView.AddMouseClickEvent(button1.gameObject, OnShare);
            UIView.AddMouseClickEvent(button2.gameObject, OnRule);

            // The activity type is set once here and reused for the request, the activity info
            // lookup and the timer key.
            this.activityType = 1;
        }

        protected override void OnShow()
        {
            base.OnShow();

            CSActivity cs_activity = new CSActivity();
            cs_activity.type = activityType;
            NetManager.SendMessage(cs_activity);

            // The label is cleared and the list and self row are hidden, so data left from an
            // earlier showing stays out of view until the reply arrives.
            timeLabel.text = string.Empty;
            this.list.gameObject.SetActive(false);
            rankInfos.IsActive = false;
        }

        protected override void OnAttachEvent()
        {
            base.OnAttachEvent();
            NotificationManager.Instance.Subscribe("SCActivityAttackTimes", SCActivityAttackTimes);
            NotificationManager.Instance.Subscribe("SCReceivePrizeAttackTimes", SCReceivePrizeAttackTimes);
        }

        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();
            NotificationManager.Instance.UnSubscribe("SCActivityAttackTimes", SCActivityAttackTimes);
            NotificationManager.Instance.UnSubscribe("SCReceivePrizeAttackTimes", SCReceivePrizeAttackTimes);
        }

        private void SCActivityAttackTimes(MessageObject eb)
        {
            SCActivityAttackTimes scMsg = eb.MsgValue as SCActivityAttackTimes;

            MActivityInfo activityInfo = ActivityManager.Singleton.GetActivityInfo(activityType);

            // The timer is looked up by name, for example "Clock_Activity1" for the type set in
            // OnInitComponents.
            timerClock = TimerManager.Instance.Get("Clock_Activity" + activityType);
            if (timerClock != null && timerClock.LeftTime > 0)
            {
                timeLabel.text = Lang.GetValue(MoudleName.activity, "activityTime", string.Format("：{0}-{1}", TimeUtils.GET_Y_M_D_NEW(activityInfo.startTime), TimeUtils.GET_Y_M_D_NEW(activityInfo.endTime)));
                // Removing before adding keeps a single handler on the timer; without it each
                // reply would attach OnCompleteActivity once more.
                timerClock.OnComplete -= OnCompleteActivity;
                timerClock.OnComplete += OnCompleteActivity;
            }
            else
            {
                // With no timer or no time left, the label shows the end text at once instead of
                // the date range.
                OnCompleteActivity();
            }

            this.list.gameObject.SetActive(true);
            rankInfos.IsActive = true;

            // The self row gets the player's own entry and whether a bonus can still be claimed;
            // the list gets every ranked entry.
            rankInfos.SetData(scMsg.myAttackTimesInfo, scMsg.isCanReceiveBonus);
            list.SetDataProvider<MAttackTimesInfo>(scMsg.attackTimesInfoList);

        }

        private void OnCompleteActivity()
        {
            timeLabel.text = Lang.GetValue(MoudleName.activity, "activityEnd");
        }

        private void SCReceivePrizeAttackTimes(MessageObject eb)
        {
            SCReceivePrizeAttackTimes scMsg = eb.MsgValue as SCReceivePrizeAttackTimes;
            List<RewardData> rewardDataList = new List<RewardData>();
            // Only positive amounts become rewards: energy uses code 4 and gold code 1, so
            // energyBonus 0 with goldBonus 500 yields one gold entry.
            if (scMsg.energyBonus > 0)
            {
                rewardDataList.Add(new RewardData(4, scMsg.energyBonus, string.Empty));
            }
            if (scMsg.goldBonus > 0)
            {
                rewardDataList.Add(new RewardData(1, scMsg.goldBonus, string.Empty));
            }

            // When both bonuses are zero the list passed here is empty.
            RewardManager.Singleton.ShowGetRewardTip(rewardDataList);
            rankInfos.HideReward();

            RedTipsManager.Singleton.SendRedTipsMessage(RedTipsManager.TipsType.ACTIVITY_SVEN);
        }

        private void OnShare(object sender, EventArgs e)
        {
            // When wasConnectedFB is set, the localized fire title and content are shared;
            // otherwise the WindowMultipleLoves window opens instead.
            if (PlayerModelLocator.Instance.wasConnectedFB)
            {
                ShareManager.Singleton.ShareContent(Lang.GetValue(MoudleName.activity, "fireShareTitle"), Lang.GetValue(MoudleName.activity, "fireShareContent"), "1");
            }
            else
            {
                WindowManager.ShowWindow((int)WindowEnum.WindowMultipleLoves, null, null, 0);
            }
        }

        private void OnRule(object sender, EventArgs e)
        {
            WindowManager.ToggleView((int)WindowEnum.WindowFireKingRule, null);
        }

        private void OnClose(object sender, EventArgs e)
        {
            this.Hide();
        }
    }
}
