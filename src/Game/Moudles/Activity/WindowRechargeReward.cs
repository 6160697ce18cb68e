/*
 * Shows progress toward recharge spending targets and the rewards for each target, with a
 * countdown to the end of the chargeReward activity. OnShow requests the activity data and hooks
 * the activity's shared timer. The SCRechargeRebate reply lays out one marker per target along the
 * slider and binds the reward list. SCRechargeRebateBonus marks a claimed target and shows its
 * rewards. Message subscriptions and timer handlers are added and removed in OnAttachEvent and
 * OnDetachEvent.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Reward;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Widget;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Activity
{
    using Core.World;
    using Net;

    class WindowRechargeReward : TweenWindow
    {
        UILabel timeLabel;
        UILabel rechargeLabel;
        GameObject progressRoot;
        UISlider progresSlider;
        /// <summary>
        /// Pixel width of the slider widget, read once at init and divided evenly among the target
        /// markers.
        /// </summary>
        private int progressWidth;
        UIMoveList list;
        /// <summary>
        /// Pool of marker items reused across replies; markers not needed by a reply are hidden,
        /// not destroyed.
        /// </summary>
        List<UIRechargeTargetItem> targetItems;

        int activityType;
        TimerClock timerClock;

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            timeLabel = FindChildComponent<UILabel>("Label_Time");
            UILabel currentTitle = FindChildComponent<UILabel>("Label_CurrentTitle");
            rechargeLabel = FindChildComponent<UILabel>("Label_Recharge");

            currentTitle.text = Lang.GetValue(MoudleName.activity, "curRecharge");
            progressRoot = FindChild("Progress");
            progresSlider = FindChildComponent<UISlider>("Slider_Progress");
            progressWidth = progresSlider.GetComponent<UIWidget>().width;
            list = FindChildComponent<UIMoveList>("List");
            targetItems = new List<UIRechargeTargetItem>();

            AddChildMouseClickEvent("IconButton_Close", OnClose);
            AddChildMouseClickEvent("IconButton_Help", OnHelp);
            activityType = (int)ActivityManager.ActivityType.chargeReward;
        }

        protected override void OnShow()
        {
            base.OnShow();
            CSActivity cs = new CSActivity();
            cs.type = activityType;
            NetManager.SendMessage(cs);
            // The clock is looked up by name in TimerManager; a missing or expired clock shows the
            // ended text at once, and no handlers are attached to it.
            timerClock = TimerManager.Instance.Get("Clock_Activity" + activityType);
            if (timerClock != null && timerClock.LeftTime > 0)
            {
                timerClock.OnComplete += OnCompleteActivity;
                timerClock.OnUpdate += OnUpdaeActivity;
            }
            else
            {
                OnCompleteActivity();
            }
        }

        protected override void OnAttachEvent()
        {
            base.OnAttachEvent();
            NotificationManager.Instance.Subscribe("SCRechargeRebate", SCRechargeRebate);
            NotificationManager.Instance.Subscribe("SCRechargeRebateBonus", SCRechargeRebateBonus);
        }

        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();
            NotificationManager.Instance.UnSubscribe("SCRechargeRebate", SCRechargeRebate);
            NotificationManager.Instance.UnSubscribe("SCRechargeRebateBonus", SCRechargeRebateBonus);
            // Handlers are removed from whatever clock OnShow stored; removing a delegate that was
            // never added to a C# event has no effect.
            if (timerClock != null)
            {
                timerClock.OnComplete -= OnCompleteActivity;
                timerClock.OnUpdate -= OnUpdaeActivity;
            }
        }

        void OnUpdaeActivity(float p)
        {
            timeLabel.text = Lang.GetValue(MoudleName.activity, "leftTime", timerClock.LeftTimeString);
        }

        void OnCompleteActivity()
        {
            timeLabel.text = Lang.GetValue(MoudleName.activity, "activityEnd");
        }

        void SCRechargeRebate(MessageObject eb)
        {
            SCRechargeRebate data = eb.MsgValue as SCRechargeRebate;
            float hasCost = data.hasCost;
            float targetLimit = 0;
            int count = data.mActivityRechargeInfo.Count;
            // Markers are spaced by integer division: a width of 600 with 3 targets gives v = 200
            // and markers at x = 200, 400 and 600, while a width of 500 gives v = 166 and leaves
            // the last marker at 498.
            int v = progressWidth / count;
            int targetCount = targetItems.Count;
            int i = 0;
            for (; i < count; i++)
            {
                MActivityRechargeInfo info = data.mActivityRechargeInfo[i];
                UIRechargeTargetItem item;
                // Pooled markers are re-shown and reused first; only targets beyond the pool's
                // size create new markers, which are added to the pool.
                if (i < targetCount)
                {
                    item = targetItems[i];
                    item.IsActive = true;
                }
                else
                {
                    item = new UIRechargeTargetItem();
                    item.SetParent(progressRoot.transform);
                    targetItems.Add(item);
                }
                item.LocalPostion = new Vector3((i + 1) * v, 30);
                item.SetData(DataUtils.FormatRound((long)info.price, false, 2));
                // Only the last target's price is used as the slider's full value.
                if (i == count - 1)
                {
                    targetLimit = info.price;
                }
            }
            // i carries on from count, hiding markers left over from an earlier reply that had
            // more targets.
            for (; i < targetCount; i++)
            {
                targetItems[i].IsActive = false;
            }

            rechargeLabel.text = hasCost.ToString();
            // Example: hasCost 150 against a last target price of 300 gives a slider value of 0.5.
            float progress = hasCost / targetLimit;
            progresSlider.value = progress;
            list.SetDataProvider<UIRechargeRewardItem, MActivityRechargeInfo>(data.mActivityRechargeInfo);
        }

        void SCRechargeRebateBonus(MessageObject eb)
        {
            SCRechargeRebateBonus data = eb.MsgValue as SCRechargeRebateBonus;
            // A failed claim changes nothing on screen.
            if (data.result == false)
                return;

            RedTipsManager.Singleton.SendRedTipsMessage(11);
            int count = list.Datas.Count;
            for (int i = 0; i < count; i++)
            {
                MActivityRechargeInfo item = list.Datas[i] as MActivityRechargeInfo;
                // The claimed row is found by matching price, not by index; only the first match
                // is set to state 2, redrawn in place and used for the reward popup.
                if (item.price == data.price)
                {
                    item.state = 2;
                    list.UpdateData(item, i);
                    List<RewardData> reawrdList = new List<RewardData>();
                    foreach (MActivityRechargeBonusInfo rew in item.mActivityRechargeBonusInfo)
                    {
                        // Bonus entries whose number is 0 are left out of the reward popup.
                        if (rew.bonusNumber != 0)
                            reawrdList.Add(new RewardData((int)rew.bonusType, (int)rew.bonusNumber));
                    }
                    RewardManager.Singleton.ShowGetRewardTip(reawrdList);
                    break;
                }
            }
        }

        void OnHelp(object sender, EventArgs e)
        {
            WindowManager.ToggleView((int)WindowEnum.WindowRechargeRule);
        }

        void OnClose(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
