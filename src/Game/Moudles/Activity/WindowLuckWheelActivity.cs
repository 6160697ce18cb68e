/*
 * Runs the luck wheel window: it lays out twelve slot items, asks the server for the remaining
 * spins on show and spins the wheel on request. Pressing start sends the draw request, starts a
 * constant spin, locks player input and arms a 15 second timeout. A successful SCLuckWheelDraw
 * reply cancels the timeout and slows the wheel onto the won slot. When the spin ends,
 * CompleteWheel waits one second, unlocks input, refreshes the home gold and opens the reward
 * window. LuckWheelRotate reports each step through UpdateWheel, which moves the highlight.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Moudles.Reward;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Widget;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Activity
{
    class WindowLuckWheelActivity : TweenWindow
    {
        private ToggleButton startBtn;
        private UILabel tipLabel;

        private List<UILuckItem> itemList;
        private LuckWheelRotate wheelRotate;
        private Timer rotateTimer;

        private int activityType;
        /// <summary>
        /// Zero-based slot of the last won reward, or -1 until a draw reply arrives.
        /// </summary>
        private int resultIndex = -1;
        private int hasTimes;
        private int timsToNextBonus;

        private List<LuckWheelRewardTemplate> templates;

        public WindowLuckWheelActivity()
        {

        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            startBtn = this.FindChildComponent<ToggleButton>("ToggleButton_Start");
            tipLabel = this.FindChildComponent<UILabel>("Label_Tip");
            ToggleButton ruleBtn = this.FindChildComponent<ToggleButton>("ToggleButton_Rule");

            startBtn.Label = Lang.GetValue(MoudleName.activity, "luckStart");
            ruleBtn.Label = "[u]" + Lang.GetValue(MoudleName.activity, "rule") + "[/u]";

            // The start button stays disabled and grey until the info reply reports remaining
            // spins.
            startBtn.isEnabled = false;
            StyleManager.Singleton.SetButtonGray(startBtn.gameObject, true);
            tipLabel.text = string.Empty;

            itemList = new List<UILuckItem>();
            templates = ActivityManager.Singleton.GetLuckWheelRewardTemplates;
            int templateCount = templates.Count;
            // Slot i sits under the child named Item(i+1) and shows template i. If there are fewer
            // than twelve templates, the remaining slots get no data.
            for (int i= 0; i< 12; ++i)
            {
                UILuckItem item = new UILuckItem();
                item.SetParent(FindChild("Item" + (i+1)).transform);
                if (i < templateCount)
                {
                    item.SetData(templates[i]);
                }
                item.ShowSelect(false);
                itemList.Add(item);
            }
            // The rotator lives on the Items object, so its Update runs with the window. Each step
            // calls UpdateWheel.
            wheelRotate = FindChild("Items").AddComponent<LuckWheelRotate>();
            wheelRotate.OnUpdate = UpdateWheel;

            AddChildMouseClickEvent("IconButton_Close", OnClose);
            UIView.AddMouseClickEvent(startBtn.gameObject, OnRotate);
            UIView.AddMouseClickEvent(ruleBtn.gameObject, OnRule);

            // Activity type sent with CSActivity. The rule window reads activity info with the
            // same value.
            activityType = 4;
        }

        protected override void OnShow()
        {
            base.OnShow();
            CSActivity csActivity = new CSActivity();
            csActivity.type = activityType;
            NetManager.SendMessage(csActivity);
        }

        protected override void OnAttachEvent()
        {
            base.OnAttachEvent();
            NotificationManager.Instance.Subscribe("SCLuckWheelInfo", SCLuckWheelInfo);
            NotificationManager.Instance.Subscribe("SCLuckWheelDraw", SCLuckWheelDraw);
        }

        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();
            NotificationManager.Instance.UnSubscribe("SCLuckWheelInfo", SCLuckWheelInfo);
            NotificationManager.Instance.UnSubscribe("SCLuckWheelDraw", SCLuckWheelDraw);
        }

        private void SCLuckWheelInfo(MessageObject eb)
        {
            SCLuckWheelInfo msg = eb.MsgValue as SCLuckWheelInfo;
            hasTimes = msg.hasTimes;
            timsToNextBonus = msg.timsToNextBonus;
            UpdateTimes();
        }

        private void UpdateTimes()
        {
            // When spins remain, the button is enabled and the tip shows the count. Otherwise the
            // button is disabled, and the tip shows either the spins still needed for the next
            // bonus or a separate text when that number is zero or less.
            if (hasTimes > 0)
            {
                tipLabel.text = Lang.GetValue(MoudleName.activity, "luckTip2", hasTimes);
                startBtn.isEnabled = true;
                StyleManager.Singleton.SetButtonGray(startBtn.gameObject, false);
            }
            else
            {
                if (timsToNextBonus <= 0)
                {
                    tipLabel.text = Lang.GetValue(MoudleName.activity, "luckTip3");
                }
                else
                {
                    tipLabel.text = Lang.GetValue(MoudleName.activity, "luckTip1", timsToNextBonus);
                }
                startBtn.isEnabled = false;
                StyleManager.Singleton.SetButtonGray(startBtn.gameObject, true);
            }
        }

        private void OnRotate(object sender, EventArgs e)
        {
            NetManager.SendMessage(new CSLuckWheelDraw());
            // The spin starts before any reply arrives, so it keeps going at constant speed until
            // the draw reply or the timeout.
            wheelRotate.StartRotate();
            //锁住玩家操作权限
            GuideManager.Singleton.OpenStageLock(true);
            //如果超时转动则强制结束
            rotateTimer = GameUtils.DelayExcute(15f, () => 
            {
                // On timeout the wheel slows onto slot 0. This path does not set OnComplete, which
                // only a successful draw reply does.
                wheelRotate.DecelerationRotate(0);
                //解锁玩家操作权限
                GuideManager.Singleton.OpenStageLock(false);
                ItemReset();
            });
        }

        private void SCLuckWheelDraw(MessageObject eb)
        {
            SCLuckWheelDraw msg = eb.MsgValue as SCLuckWheelDraw;
            // After a failed draw, the wheel keeps spinning at constant speed until the timeout
            // stops it.
            if (msg.result == false) return;

            wheelRotate.OnComplete = CompleteWheel;
            if (rotateTimer != null)
            {
                DelayManager.Instance.Destroy(rotateTimer);
            }
            // wheelId is one-based, so wheelId 5 lands on slot 4, the fifth item.
            resultIndex = msg.wheelId - 1;
            wheelRotate.DecelerationRotate(resultIndex);
            hasTimes--;
            UpdateTimes();
            RedTipsManager.Singleton.SendRedTipsMessage(9);
        }

        private void UpdateWheel()
        {
            int index = 0;
            foreach (UILuckItem item in itemList)
            {
                // Highlights the single item whose position equals the rotator's slot and clears
                // the rest.
                if (index == wheelRotate.CurrentIndex)
                {
                    item.ShowSelect(true);
                }
                else
                {
                    item.ShowSelect(false);
                }
                index++;
            }
        }

        private void CompleteWheel()
        {
            GameUtils.DelayExcute(1f, () =>
            {
                //解锁玩家操作权限
                GuideManager.Singleton.OpenStageLock(false);
                // resultIndex is the slot set by the draw reply, so the same index picks the
                // template shown in that slot.
                LuckWheelRewardTemplate id = templates[resultIndex];
                //刷新金币显示
                WheelManager.Singleton.RefreshHomeGold(true);

                if (id != null)
                {
                    RewardData data = new RewardData(id.rewardType, id.rewardCount, id.rewardIcon.ToString());
                    RewardManager.Singleton.OpenGetReward(new List<RewardData> { data }, Lang.GetValue(MoudleName.activity, "luckWheelName"));
                }
                ItemReset();
                // Cleared so that a later spin ends without this callback unless a new draw reply
                // sets it again.
                wheelRotate.OnComplete = null;
            });
        }

        private void ItemReset()
        {
            foreach (UILuckItem item in itemList)
            {
                item.ShowSelect(false);
            }
        }

        private void OnRule(object sender, EventArgs e)
        {
            WindowManager.ToggleView(WindowManager.WindowIndex.WindowLuckWheelRule);
        }

        private void OnClose(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
