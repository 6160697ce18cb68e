/*
 * Runs the invite-friends activity window: a progress bar of successful invites and a scrolling
 * list of reward slots, one per possible invite. On show it sends a CSActivity request and waits
 * for the SCActivityInvite notification. That handler sets the invite button, the progress values
 * and the list. The list is padded with placeholder slots up to ActivityManager's MaxRequestCount,
 * so every slot is drawn even before a friend fills it. Claiming a slot's reward sends
 * CSInviteReceiveBonus. The SCInviteReceiveBonus reply opens the reward popup, marks that slot
 * claimed and asks for a red-tip refresh. Subscriptions exist only between attach and detach.
 */
using System.Collections.Generic;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Moudles.Reward;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;

namespace Assets.Scripts.Game.Moudles.Activity
{
    /// <summary>
    /// Invite activity window; the list data comes from server notifications, not from local state.
    /// </summary>
    class WindowRequestActivity : TweenWindow
    {
        private UISlider progresSlider;
        private UILabel progressLabel;
        private UIList list;
        private IconButton leftBtn;
        private IconButton rightBtn;
        private ToggleButton requestBtn;
        /// <summary>
        /// Read once at init and used as the denominator of the progress bar and as the target slot
        /// count when padding the list.
        /// </summary>
        private int maxRequestCount;

        public WindowRequestActivity()
        {
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            var title1 = this.FindChildComponent<UILabel>("Label_ProgressTitle");
            var title2 = this.FindChildComponent<UILabel>("Label_TipTitle");
            var tip1 = this.FindChildComponent<UILabel>("Label_Tip");
            this.requestBtn = this.FindChildComponent<ToggleButton>("ToggleButton_Request");

            title1.text = Lang.GetValue(MoudleName.activity, "requestMyPro");
            title2.text = Lang.GetValue(MoudleName.activity, "requestTip");
            tip1.text = Lang.GetValue(MoudleName.activity, "requestDesc1") +
                        Lang.GetValue(MoudleName.activity, "requestDesc2") +
                        Lang.GetValue(MoudleName.activity, "requestDesc3");
            this.requestBtn.Label = Lang.GetValue(MoudleName.activity, "requestNow");

            this.progresSlider = this.FindChildComponent<UISlider>("Slider_Progress");
            this.progressLabel = this.FindChildComponent<UILabel>("Label_Progress");
            this.list = this.FindChildComponent<UIList>("List");
            this.leftBtn = this.FindChildComponent<IconButton>("IconButton_Left");
            this.rightBtn = this.FindChildComponent<IconButton>("IconButton_Right");

            this.list.Initialize<UIRequestActivityItem>(8);

            this.maxRequestCount = ActivityManager.Singleton.MaxRequestCount;

            this.AddChildMouseClickEvent("IconButton_Close", OnClose);
            UIView.AddMouseClickEvent(this.leftBtn.gameObject, OnLeft);
            UIView.AddMouseClickEvent(this.rightBtn.gameObject, OnRight);
            UIView.AddMouseClickEvent(this.requestBtn.gameObject, OnRequest);
        }

        protected override void OnShow()
        {
            base.OnShow();

            // Sends the type 5 activity request on every show; the window fills its content from
            // SCActivityInvite, subscribed in OnAttachEvent.
            CSActivity msg = new CSActivity();
            msg.type = 5;
            NetManager.SendMessage(msg);
        }

        protected override void OnAttachEvent()
        {
            base.OnAttachEvent();
            NotificationManager.Instance.Subscribe("SCActivityInvite", this.SCActivityInvite);
            NotificationManager.Instance.Subscribe("SCInviteReceiveBonus", SCInviteReceiveBonus);
        }

        /// <summary>
        /// Unsubscribes the same two handlers OnAttachEvent added, so a hidden window no longer
        /// reacts to invite messages.
        /// </summary>
        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();
            NotificationManager.Instance.UnSubscribe("SCActivityInvite", this.SCActivityInvite);
            NotificationManager.Instance.UnSubscribe("SCInviteReceiveBonus", SCInviteReceiveBonus);
        }
        
        /// <summary>
        /// Handles the invite status: it enables or grays the invite button, draws progress, and
        /// binds the padded list.
        /// </summary>
        private void SCActivityInvite(MessageObject eb)
        {
            SCActivityInvite msg = eb.MsgValue as SCActivityInvite;
            var infoList = msg.hasInvitedSuccessList;

            this.requestBtn.isEnabled = msg.isCanInvite;
            // The button is disabled and also grayed, so it looks inactive as well as ignoring
            // taps.
            StyleManager.Singleton.SetButtonGray(this.requestBtn.gameObject, !msg.isCanInvite);

            int count = infoList.Count;

            // With 3 successful invites and a maximum of 8, the slider is 0.375 and the label
            // reads 3/8.
            this.progresSlider.value = (float)count / (float)this.maxRequestCount;
            this.progressLabel.text = string.Format("{0}/{1}", count, this.maxRequestCount);

            // Pads the received list in place with placeholders of state -1, numbered to continue
            // the real entries; with 3 of 8, bonusIds 4 to 8 are added. If count already reaches
            // the maximum, nothing is added.
            for (int i = count; i < this.maxRequestCount; i++)
            {
                infoList.Add(new MActivityFriendInfo()
                {
                    bonusId = i + 1,
                    state = -1
                });
            }


            this.list.SetDataProvider(infoList);
        }

        /// <summary>
        /// A failed claim is ignored; a successful one shows the rewards and then updates the
        /// matching slot.
        /// </summary>
        private void SCInviteReceiveBonus(MessageObject eb)
        {
            SCInviteReceiveBonus msg = eb.MsgValue as SCInviteReceiveBonus;
            if (!msg.result)
            {
                return;
            }

            // The template gives up to two rewards; the second is added only when both its type
            // and its count are nonzero.
            var bonusTemplete = ActivityManager.Singleton.GetRequestActivityRewardTemplete(msg.bonusId);

            List<RewardData> reward = new List<RewardData>();
            reward.Add(new RewardData(bonusTemplete.rewardType1, bonusTemplete.rewardCount1, bonusTemplete.rewardIcon.ToString()));

            if (bonusTemplete.rewardType2 != 0 && bonusTemplete.rewardCount2 != 0)
            {
                reward.Add(new RewardData(bonusTemplete.rewardType2, bonusTemplete.rewardCount2, bonusTemplete.rewardIcon2.ToString()));
            }

            RewardManager.Singleton.OpenGetReward(reward, Lang.GetValue(MoudleName.activity, "requestFriendName"));

            MActivityFriendInfo info;

            // Finds the first slot with the claimed bonusId, sets it to state 2 and redraws that
            // row alone; later slots are not checked.
            for (int i = 0, count = this.list.DataProvider.Count; i < count; i++)
            {
                info = this.list.DataProvider[i] as MActivityFriendInfo;
                if (info.bonusId == msg.bonusId)
                {
                    info.state = 2;
                    this.list.UpdateItemData(i, info, false);
                    break;
                }
            }

            // Asks for the Benefit red tip to be refreshed after a successful claim.
            RedTipsManager.Singleton.SendRedTipsMessage(RedTipType.Benefit);
        }

        /// <summary>
        /// Opens the friends screen for inviting and closes this window.
        /// </summary>
        private void OnRequest(object sender, System.EventArgs e)
        {
            FuncOpenManager.Singleton.OpenFriends();
            this.Hide();
        }

        /// <summary>
        /// The arrows only set a scroll offset of 150 in either direction on the list, leaving the
        /// actual move to the list.
        /// </summary>
        private void OnRight(object sender, System.EventArgs e)
        {
            this.list.MoveDistance = 150;
        }

        private void OnLeft(object sender, System.EventArgs e)
        {
            this.list.MoveDistance = -150;
        }

        private void OnClose(object sender, System.EventArgs e)
        {
            this.Hide();
        }
    }

    /// <summary>
    /// One invite slot: a placeholder showing the reward it would give, or a filled slot showing
    /// the friend's avatar and either a claim button or a finished mark.
    /// </summary>
    class UIRequestActivityItem : ListItem
    {
        private UILabel indexLabel;
        private UILabel rewardLabel;
        private UISprite closeStateSprite;
        private ToggleButton getBtn;
        private Home.UIPlayerImageItem imageItem;
        private UISprite finishSprite;
        private UISprite itemBgSprite;

        /// <summary>
        /// Kept from the bound data so the claim button can send it without the data object.
        /// </summary>
        private int bonusId;

        public UIRequestActivityItem()
            : base()
        {
            this.Load("Activity/UIRequestActivityItem");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            this.indexLabel = this.FindChildComponent<UILabel>("Label_Index");
            this.rewardLabel = this.FindChildComponent<UILabel>("Label_Reward");
            this.closeStateSprite = this.FindChildComponent<UISprite>("Sprite_CloseState");
            this.getBtn = this.FindChildComponent<ToggleButton>("ToggleButton_Get");
            // The avatar view is created in code, not found in the prefab, then sized and placed
            // inside the row.
            this.imageItem = new Home.UIPlayerImageItem();
            this.imageItem.SetParent(this.ViewRoot.transform);
            this.imageItem.Size = 100;
            this.imageItem.LocalPostion = new UnityEngine.Vector3(0, 23);
            this.finishSprite = this.FindChildComponent<UISprite>("Sprite_Finish");
            this.itemBgSprite = this.FindChildComponent<UISprite>("Sprite_ItemBg");

            this.getBtn.Label = Lang.GetValue(MoudleName.activity, "requestGet");

            UIView.AddMouseClickEvent(this.getBtn.gameObject, OnGetReward);
        }

        protected override void OnData()
        {
            base.OnData();

            bool active;
            bool showBtn;
            MActivityFriendInfo info = this.Data as MActivityFriendInfo;

            this.bonusId = info.bonusId;

            // Placeholder slot (state -1): the reward text comes from the template, and a second
            // line is added only when the second reward type and count are both nonzero.
            if (info.state == -1)
            {
                active = false;
                showBtn = false;

                var bonusTemplete = ActivityManager.Singleton.GetRequestActivityRewardTemplete(this.bonusId);

                var reward = new RewardData(bonusTemplete.rewardType1, bonusTemplete.rewardCount1, string.Empty);
                this.rewardLabel.text = reward.Name + "x" + reward.Count;

                if (bonusTemplete.rewardType2 != 0 && bonusTemplete.rewardCount2 != 0)
                {
                    reward = new RewardData(bonusTemplete.rewardType2, bonusTemplete.rewardCount2, string.Empty);
                    this.rewardLabel.text += "\n" + reward.Name + "x" + reward.Count;
                }

                this.itemBgSprite.spriteName = "btn_friend_d";
            }
            else
            {
                active = true;
                // A filled slot shows the claim button only in state 1; any other state shows the
                // finished sprite instead.
                showBtn = (info.state == 1);
                this.imageItem.SetData(info.icon, info.channelUserId);
                this.itemBgSprite.spriteName = "btn_friend_n";
            }

            // Numbers the slot from 1 by list position, not by bonusId.
            this.indexLabel.text = (this.ItemIndex + 1).ToString();

            // The reward text and closed-state sprite are shown only for placeholders, and the
            // avatar only for filled slots.
            this.rewardLabel.gameObject.SetActive(!active);
            this.closeStateSprite.gameObject.SetActive(!active);
            this.imageItem.IsActive = active;

            this.getBtn.gameObject.SetActive(showBtn);
            this.finishSprite.gameObject.SetActive(active && !showBtn);
        }

        /// <summary>
        /// Sends the claim; the row does not change until the SCInviteReceiveBonus handler in the
        /// window marks it state 2.
        /// </summary>
        private void OnGetReward(object sender, System.EventArgs e)
        {
            CSInviteReceiveBonus msg = new CSInviteReceiveBonus();
            msg.bonusId = this.bonusId;
            NetManager.SendMessage(msg);
        }
    }
}
