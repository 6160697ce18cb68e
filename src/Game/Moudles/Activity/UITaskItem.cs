/*
 * Shows one daily-task row in a list and turns its button clicks into navigation or reward
 * requests. OnInitComponents finds the child widgets once and wires the two buttons. OnData then
 * reads the bound MTaskInfo, looks up its DailyTaskTemplate through ActivityManager, and fills the
 * icon, text, progress bar and button states. The click handlers read the taskInfo and
 * taskTemplate fields that OnData stored, so a row only acts correctly after it has been given
 * data.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using System;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Activity
{
    class UITaskItem : ListItem
    {
        UISprite moneySprite;
        UILabel moneyLabel;
        UILabel titleLabel;
        UILabel descLabel; 
        UISlider progressSlider;
        UILabel progressLabel;
        SimpleButton goBtn;
        SimpleButton getBtn;
        UISprite finishSprite;
        /// <summary>
        /// These two fields are set on each OnData call. The click handlers read them later, so a
        /// click always acts on the task last bound to this row.
        /// </summary>
        MTaskInfo taskInfo;
        DailyTaskTemplate taskTemplate;


        public UITaskItem()
        {
            Load("Activity/UITaskItem");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            moneySprite = FindChildComponent<UISprite>("Sprite_Item");
            moneyLabel = FindChildComponent<UILabel>("Label_ItemCount");
            titleLabel = FindChildComponent<UILabel>("Label_Title");
            descLabel = FindChildComponent<UILabel>("Label_Desc");
            progressSlider = FindChildComponent<UISlider>("Slider_Progress");
            progressLabel = FindChildComponent<UILabel>("Label_Progress");
            goBtn = FindChildComponent<SimpleButton>("SimpleButton_Go");
            getBtn = FindChildComponent<SimpleButton>("SimpleButton_Get");
            finishSprite = FindChildComponent<UISprite>("Sprite_Finish");

            goBtn.Label = Lang.GetValue(MoudleName.activity, "taskGo");
            getBtn.Label = Lang.GetValue(MoudleName.activity, "btnRecevice");

            UIView.AddMouseClickEvent(goBtn.gameObject, OnClickGo);
            UIView.AddMouseClickEvent(getBtn.gameObject, OnClickGet);
        }

        protected override void OnData()
        {
            base.OnData();

            // Data is expected to be an MTaskInfo. Its taskId selects the template that supplies
            // the title, description, reward and the maximum progress.
            taskInfo = Data as MTaskInfo;
            taskTemplate = ActivityManager.Singleton.GetDailyTaskTemplate(taskInfo.taskId);
            int state = taskInfo.taskState;

            // The sprite is set to its native pixel size and then enlarged by a factor of 1.2.
            moneySprite.spriteName = GetSpriteByMoneyType(taskTemplate.rewardType);
            moneySprite.MakePixelPerfect();
            moneySprite.transform.localScale *= 1.2f;

            titleLabel.text = taskTemplate.taskTitle;
            // taskDesc is used as a format string, with maxProgress filling placeholder {0}.
            descLabel.text = string.Format(taskTemplate.taskDesc, taskTemplate.maxProgress);

            moneyLabel.text = "x" + taskTemplate.rewardCount;

            int progress;
            int max;
            // Tasks with trigger type 1, and trigger-type-2 tasks of task type 8, show as done or
            // not done only. State 0 gives 0/1; any other state gives 1/1. Every other task shows
            // its real count, for example process 3 with maxProgress 5 gives the text "3/5" and a
            // slider value of 0.6.
            if (taskTemplate.triggerType == 1 || (taskTemplate.triggerType == 2
                && taskTemplate.taskType == 8))
            {
                if (state == 0)
                    progress = 0;
                else
                    progress = 1;
                max = 1;
            }
            else
            {
                progress = taskInfo.process;
                max = taskTemplate.maxProgress;
            }

            // The cast to float makes the division fractional; integer division would leave the
            // slider at 0 until the task was complete.
            progressSlider.value = (float)progress / max;
            progressLabel.text = string.Format("{0}/{1}", progress, max);

            // State 0 shows Go, 1 shows Get and 2 shows the finish mark. Any other state value
            // shows none of the three.
            goBtn.IsActive = state == 0;
            getBtn.IsActive = state == 1;

            finishSprite.gameObject.SetActive(state == 2);
        }

        /// <summary>
        /// Sends the player to where the task can be done. For trigger type 2, attack and steal go
        /// to JumpUI(5, 2) and mining and buyMiner go to JumpUI(4, 2), and on those paths the task
        /// window stays open. Every other case closes the task window first and then jumps to the
        /// template's jumpId.
        /// </summary>
        void OnClickGo(object sender, EventArgs e)
        {
            if (taskTemplate == null)
                return;
            if(taskTemplate.triggerType==2)
            {
                switch((RandomTaskType)taskTemplate.taskType)
                {
                    case RandomTaskType.attack:
                    case RandomTaskType.steal:
                        JumpManager.Singleton.JumpUI(5, 2);
                        break;
                    case RandomTaskType.mining:
                    case RandomTaskType.buyMiner:
                        JumpManager.Singleton.JumpUI(4, 2);
                        break;
                    default:
                        WindowManager.HideWindow((int)WindowEnum.WindowTask);
                        JumpManager.Singleton.JumpUI(taskTemplate.jumpId);
                        break;
                }
            }
            else
            {
                WindowManager.HideWindow((int)WindowEnum.WindowTask);
                JumpManager.Singleton.JumpUI(taskTemplate.jumpId);
            }

        }

        /// <summary>
        /// Requests the reward. Trigger-type-1 tasks of the requestFriend and vip kinds use their
        /// own reward messages and return early, so they never send CSReceiveTaskBonus. Every path
        /// ends by sending CSSingleRedTips with type 13 after the reward request.
        /// </summary>
        void OnClickGet(object sender, EventArgs e)
        {
            if (taskInfo == null)
                return;

            CSSingleRedTips csrt;
            if (taskTemplate.triggerType == 1)
            {
                switch ((StaticTaskType)taskTemplate.taskType)
                {
                    case StaticTaskType.requestFriend:
                        NetManager.SendMessage(new CSInviteTheReward());
                        csrt = new CSSingleRedTips();
                        csrt.type = 13;
                        NetManager.SendMessage(csrt);
                        return;
                    case StaticTaskType.vip:
                        NetManager.SendMessage(new CSGetVipReward());
                        csrt = new CSSingleRedTips();
                        csrt.type = 13;
                        NetManager.SendMessage(csrt);
                        return;
                }
            }

            CSReceiveTaskBonus cs = new CSReceiveTaskBonus();
            cs.taskId = taskInfo.taskId;
            NetManager.SendMessage(cs);

            csrt = new CSSingleRedTips();
            csrt.type = 13;
            NetManager.SendMessage(csrt);
        }

        /// <summary>
        /// Both gold money types share the same icon. Any type not listed returns an empty sprite
        /// name, which leaves the reward icon blank.
        /// </summary>
        public string GetSpriteByMoneyType(int moneyType)
        {
            switch (moneyType)
            {
                case (int)RewardManager.MoneyType.goldofgift:
                case (int)RewardManager.MoneyType.goldofcharge:
                    return "icon_gold2";
                case (int)RewardManager.MoneyType.star:
                    return "icon_star";
                case (int)RewardManager.MoneyType.energy:
                    return "icon_engery5";
                case (int)RewardManager.MoneyType.shield:
                    return "icon_defense";
                case (int)RewardManager.MoneyType.Love:
                    return "icon_love";
                case (int)RewardManager.MoneyType.PetSnacks:
                    return "icon_pet";
                case (int)RewardManager.MoneyType.Wanted:
                    return "icon_wantedflag";
                case (int)RewardManager.MoneyType.Vip:
                    return "icon_card";
            }
            return string.Empty;
        }
    }
}
