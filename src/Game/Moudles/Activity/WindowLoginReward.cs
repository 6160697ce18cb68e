/*
 * Shows the seven-day login bonus window and claims today's bonus. OnShow picks the reward set
 * from whether the player has connected to Facebook (type 1 if not, 2 if so) and requests the
 * bonus state. The SCLoginBonus reply stores the current day and claim flag, then redraws the
 * cells. The claim button sends the current day's template id. A successful SCReceiveBonus reply
 * shows the reward tip, clears the flag, redraws and sends red-tip message 7. Replies are handled
 * between OnAttachEvent and OnDetachEvent.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Reward;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;

namespace Assets.Scripts.Game.Moudles.Activity
{
    class WindowLoginReward : TweenWindow
    {
        private UILabel tip1Label;
        private UILabel tip2Label;
        private IconButton fbBtn;
        private ToggleButton getBtn;

        /// <summary>
        /// Seven cells, one per day in order, which stay hidden until the first UpdatePanel call.
        /// </summary>
        private List<UILoginRewardItem> itemList;
        private int whichDay = 0;  // 天數
        private bool canReceiveToday = false; //今天是否可以領取
        private int loginType;
        public WindowLoginReward()
        {
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            tip1Label = this.FindChildComponent<UILabel>("Label_Tip1");
            tip2Label = this.FindChildComponent<UILabel>("Label_Tip2");
            fbBtn = this.FindChildComponent<IconButton>("IconButton_FB");
            UILabel tip3 = this.FindChildComponent<UILabel>("Label_Tip3");
            getBtn = this.FindChildComponent<ToggleButton>("ToggleButton_Get");
            UIGrid grid = this.FindChildComponent<UIGrid>("Grid");

            tip1Label.text = Lang.GetValue(MoudleName.activity, "loginTip1");
            tip2Label.text = Lang.GetValue(MoudleName.activity, "loginTip3");
            tip3.text = Lang.GetValue(MoudleName.activity, "loginTip4");
            // Placeholder text that UpdatePanel replaces once the bonus state arrives.
            getBtn.Label = Lang.GetValue(MoudleName.message, "btnReceive");

            itemList = new List<UILoginRewardItem>();
            for (int i= 0;i< 7;i++)
            {
                UILoginRewardItem item = new UILoginRewardItem();
                item.SetParent(grid.transform);
                itemList.Add(item);
                item.IsActive = false;
            }
            grid.repositionNow = true;

            AddChildMouseClickEvent("IconButton_Close", OnClose);
            UIView.AddMouseClickEvent(getBtn.gameObject, OnGetReward);
            UIView.AddMouseClickEvent(fbBtn.gameObject, OnFaceBook);
        }

        protected override void OnShow()
        {
            base.OnShow();
            bool isCon = PlayerModelLocator.Instance.wasConnectedFB;
            // Selects which set of bonus templates is shown and claimed. The same value is passed
            // to every day lookup.
            loginType = isCon == false ? 1 : 2;
            tip1Label.gameObject.SetActive(isCon == false);
            fbBtn.gameObject.SetActive(isCon == false);
            tip2Label.gameObject.SetActive(isCon == true);

            NetManager.SendMessage(new CSLoginBonus());
        }

        protected override void OnAttachEvent()
        {
            base.OnAttachEvent();
            NotificationManager.Instance.Subscribe("SCLoginBonus", SCLoginBonus);
            NotificationManager.Instance.Subscribe("SCReceiveBonus", SCReceiveBonus);
        }

        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();
            NotificationManager.Instance.UnSubscribe("SCLoginBonus", SCLoginBonus);
            NotificationManager.Instance.UnSubscribe("SCReceiveBonus", SCReceiveBonus);
        }


        private void SCLoginBonus(MessageObject eb)
        {
            SCLoginBonus msg = eb.MsgValue as SCLoginBonus;
            whichDay = msg.whichDay;
            canReceiveToday = msg.canReceiveToday;
            UpdatePanel();
        }

        private void UpdatePanel()
        {
            // The button is enabled and ungreyed only while today's bonus is unclaimed, and its
            // label switches between the received and receive texts.
            getBtn.isEnabled = canReceiveToday;
            StyleManager.Singleton.SetButtonGray(getBtn.gameObject, !canReceiveToday);
            getBtn.Label = canReceiveToday == false ? Lang.GetValue(MoudleName.activity, "finishRecevice")
                : Lang.GetValue(MoudleName.activity, "btnRecevice");

            int count = itemList.Count;
            for (int i = 0; i < count; i++)
            {
                UILoginRewardItem item = itemList[i];
                item.IsActive = true;
                int index = i + 1;
                // Day numbers are one-based. Example: whichDay 3 with the bonus unclaimed marks
                // days 1 and 2 finished, makes day 3 claimable and leaves days 4 to 7 open. After
                // claiming, day 3 becomes finished too.
                bool finishStatus = index < whichDay || (index == whichDay && canReceiveToday == false);
                bool canGet = index == whichDay && canReceiveToday;

                LoginBonusTemplate template = ActivityManager.Singleton.GetLoginBonusTemplate(loginType, index);
                item.SetData(template, finishStatus, canGet);
            }
        }

        private void SCReceiveBonus(MessageObject eb)
        {
            SCReceiveBonus msg = eb.MsgValue as SCReceiveBonus;
            // A failed claim changes nothing on screen.
            if (msg.result == false) return;

            // Looks the template up by the bonus id from the reply, not by type and day.
            LoginBonusTemplate template = ActivityManager.Singleton.GetLoginBonusTemplate(msg.bonusId);
            if (template != null)
            {
                RewardData data = new RewardData(template.rewardType, template.rewardCount, string.Empty);
                RewardManager.Singleton.ShowGetRewardTip(new List<RewardData>{data});
            }
            // The flag is cleared locally instead of waiting for a new bonus state, so the panel
            // shows the day as claimed at once.
            canReceiveToday = false;
            UpdatePanel();
            RedTipsManager.Singleton.SendRedTipsMessage(7);
        }

        private void OnFaceBook(object sender, EventArgs e)
        {
            // Hides the window before starting the Facebook connect, passing no callback.
            Hide();
            FaceBookManager.Singleton.ConnectFacebook(null);
        }

        private void OnGetReward(object sender, EventArgs e)
        {
            // Uses the same type and day as the panel. If no template matches, nothing is sent.
            LoginBonusTemplate template = ActivityManager.Singleton.GetLoginBonusTemplate(loginType, whichDay);
            if (template == null) return;
            CSReceiveBonus csReceive = new CSReceiveBonus();
            csReceive.bonusId = template.id;
            NetManager.SendMessage(csReceive);
        }

        private void OnClose(object sender, EventArgs e)
        {
            Hide();
        }
    }
}
