/*
 * Shows the daily task list and reacts to reward claims. Opening the window sends CSDailyTask, and
 * the SCDailyTask reply is sorted and bound to the move list. Three other notifications mark a
 * task as claimed (taskState 2), redraw its row and show a reward tip from the task's template.
 * One matches by taskId, and two search for the first task whose template has a given trigger and
 * task type. Sorting ranks states through a lazily built lookup, then breaks ties by taskId.
 */
using System.Collections.Generic;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Moudles.Reward;

namespace Assets.Scripts.Game.Moudles.Activity
{
    class WindowTask : TweenWindow
    {
        private UIMoveList list;
        /// <summary>
        /// Maps a task state to its sort rank; built on first use by SortDict.
        /// </summary>
        private Dictionary<int, int> mSortDict;

        public WindowTask()
        {
            
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            var tip = this.FindChildComponent<UILabel>("Label_Tip");
            tip.text = Lang.GetValue(MoudleName.activity, "taskTip");
            this.list = this.FindChildComponent<UIMoveList>("List");

            this.AddChildMouseClickEvent("IconButton_Close", OnClose);
        }

        protected override void OnShow()
        {
            base.OnShow();

            // Requests the task list each time the window opens; the reply is handled by
            // SCDailyTask while subscribed.
            NetManager.SendMessage(new CSDailyTask());
        }

        protected override void OnAttachEvent()
        {
            base.OnAttachEvent();
            NotificationManager.Instance.Subscribe("SCDailyTask", SCDailyTask);
            NotificationManager.Instance.Subscribe("SCReceiveTaskBonus", SCReceiveTaskBonus);
            NotificationManager.Instance.Subscribe(NotificationType.SCINVITE_THEREWARD, SCInviteTheReward);
            NotificationManager.Instance.Subscribe("SCGetVipReward", SCGetVipReward);
        }

        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();
            NotificationManager.Instance.UnSubscribe("SCDailyTask", SCDailyTask);
            NotificationManager.Instance.UnSubscribe("SCReceiveTaskBonus", SCReceiveTaskBonus);
            NotificationManager.Instance.UnSubscribe(NotificationType.SCINVITE_THEREWARD, SCInviteTheReward);
            NotificationManager.Instance.UnSubscribe("SCGetVipReward", SCGetVipReward);
        }

        private void SCDailyTask(MessageObject eb)
        {
            SCDailyTask msg = eb.MsgValue as SCDailyTask;

            // Sorts the received list in place before binding, so claimable tasks come first, then
            // open ones, then claimed ones.
            msg.taskInfos.Sort(Sort);

            list.SetDataProvider<UITaskItem, MTaskInfo>(msg.taskInfos);
        }

        /// <summary>
        /// A failed claim is ignored; on success the task with the matching taskId is set to state
        /// 2, its row is redrawn and its reward tip is shown.
        /// </summary>
        private void SCReceiveTaskBonus(MessageObject eb)
        {
            SCReceiveTaskBonus msg = eb.MsgValue as SCReceiveTaskBonus;
            if (!msg.result)
            {
                return;
            }

            for (int i = 0, count = this.list.Datas.Count; i < count; i++)
            {
                MTaskInfo info = this.list.Datas[i] as MTaskInfo;
                if (info.taskId == msg.taskId)
                {
                    info.taskState = 2;
                    this.list.UpdateData(info, i, false);

                    var template = ActivityManager.Singleton.GetDailyTaskTemplate(info.taskId);
                    this.ShowRewardTip(template);

                    break;
                }
            }
        }

        private void SCInviteTheReward(MessageObject eb)
        {
            SCInviteTheReward msg = eb.MsgValue as SCInviteTheReward;

            // Uses no field of the message: it marks the first task whose template has trigger
            // type 1 and task type 1, then stops.
            for (int i = 0, count = this.list.Datas.Count; i < count; i++)
            {
                MTaskInfo info = this.list.Datas[i] as MTaskInfo;
                DailyTaskTemplate template = ActivityManager.Singleton.GetDailyTaskTemplate(info.taskId);
                if (template.triggerType == 1 && template.taskType == 1)
                {
                    info.taskState = 2;
                    this.list.UpdateData(info, i, false);

                    this.ShowRewardTip(template);
                    break;
                }
            }
        }

        private void SCGetVipReward(MessageObject eb)
        {
            SCGetVipReward msg = eb.MsgValue as SCGetVipReward;

            for (int i = 0, count = this.list.Datas.Count; i < count; i++)
            {
                MTaskInfo info = this.list.Datas[i] as MTaskInfo;
                DailyTaskTemplate template = ActivityManager.Singleton.GetDailyTaskTemplate(info.taskId);
                // Same pattern as the invite handler, but it matches task type 3.
                if (template.triggerType == 1 && template.taskType == 3)
                {
                    info.taskState = 2;
                    this.list.UpdateData(info, i, false);

                    this.ShowRewardTip(template);
                    break;
                }
            }
        }

        /// <summary>
        /// The tip shows the template's single reward.
        /// </summary>
        private void ShowRewardTip(DailyTaskTemplate theTemplate)
        {
            var reward = new List<RewardData>();
            reward.Add(new RewardData(theTemplate.rewardType, theTemplate.rewardCount, string.Empty));

            RewardManager.Singleton.ShowGetRewardTip(reward);
        }

        /// <summary>
        /// State rank table: state 1 ranks 1, state 0 ranks 2, state 2 ranks 3. Any other taskState
        /// makes the Sort indexer throw KeyNotFoundException.
        /// </summary>
        private Dictionary<int, int> SortDict
        {
            get
            {
                if (this.mSortDict == null)
                {
                    this.mSortDict = new Dictionary<int, int>();
                    this.mSortDict.Add(1, 1);
                    this.mSortDict.Add(0, 2);
                    this.mSortDict.Add(2, 3);
                }

                return this.mSortDict;
            }
        }

        /// <summary>
        /// Orders tasks by state rank, then by ascending taskId. For example, tasks (id 5, state
        /// 2), (id 3, state 0), (id 7, state 1), (id 2, state 1) sort as 2, 7, 3, 5.
        /// </summary>
        private int Sort(MTaskInfo left, MTaskInfo right)
        {
            int leftSort = this.SortDict[left.taskState];
            int rightSort = this.SortDict[right.taskState];
            if (leftSort > rightSort)
            {
                return 1;
            }

            if (leftSort < rightSort)
            {
                return -1;
            }

            return left.taskId.CompareTo(right.taskId);
        }

        private void OnClose(object sender, System.EventArgs e)
        {
            this.Hide();
        }
    }
}
