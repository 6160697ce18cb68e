/*
 * Shows one message row in a list. When data is assigned, it sets a type icon and send-time text.
 * It then shows either a wanted button, a reward button, or the sender's portrait, name and star
 * count, depending on the message type, and fills the description and target from MessageManager.
 * A wanted click sends a check request and listens up to 5 seconds for the reply. A reward click
 * either claims at once or opens a reward popup whose callback sends the claim. targetId and
 * targetName are set in OnData and read later by the wanted handlers, so they always belong to the
 * last data assigned.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Game.Moudles.Reward;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Msg
{
    class UIMsgItem : ListItem
    {
        private UIPlayerImageItem charImageItem;
        private TweenPosition tweenPosition;
        private UISprite typeSprite;
        private UILabel timeLabel;
        private UILabel descLabel;
        private UILabel starLabel;
        private UILabel nameLabel;

        private IconButton wantedBtn;
        private ToggleButton rewardBtn;

        private string targetId = string.Empty;
        private string targetName = string.Empty;

        private MMessageInfo messageInfo;
        private Timer timer;

        public UIMsgItem() 
            : base()
        {
            Load("Message/UIMsgItem");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            charImageItem = new UIPlayerImageItem();
            charImageItem.SetParent(ViewRoot.transform);
            // The portrait sits at a fixed local offset (198, 26) under the row's root, drawn at
            // size 90.
            charImageItem.LocalPostion = new Vector3(198, 26);
            charImageItem.Size = 90;
            typeSprite = FindChildComponent<UISprite>("Sprite_Type");
            timeLabel = FindChildComponent<UILabel>("Label_Time");
            descLabel = FindChildComponent<UILabel>("Label_Desc");
            starLabel = FindChildComponent<UILabel>("Label_PlayerStar");
            nameLabel = FindChildComponent<UILabel>("Label_PlayerName");

            wantedBtn = FindChildComponent<IconButton>("IconButton_Wanted");
            rewardBtn = FindChildComponent<ToggleButton>("ToggleButton_Reward");
            rewardBtn.Label = Lang.GetValue(MoudleName.message, "btnReceive");

            // Handlers are bound once at init but read messageInfo and targetId at click time, so
            // a reused row acts on its current data.
            UIView.AddMouseClickEvent(wantedBtn.gameObject, OnWanted);
            UIView.AddMouseClickEvent(rewardBtn.gameObject, OnReward);
        }

        protected override void OnData()
        {
            base.OnData();
            // Staggered slide-in: the row is hidden, then shown again after 0.08 s times ItemIndex
            // (index 5 waits 0.4 s), and slides from x = 650 to x = 0 over 0.3 s at its current y.
            if (WindowMessage.needPlayItemAnim)
            {
                IsActive = false;

                GameUtils.DelayExcute(0.08f * ItemIndex, () =>
                {
                    IsActive = true;

                    TweenPosition tp = ViewRoot.GetComponent<TweenPosition>();
                    if (tp == null)
                    {
                        tp = ViewRoot.AddComponent<TweenPosition>();
                    }
                    // Resetting tweenFactor makes a reused TweenPosition restart from the start
                    // point rather than where it last stopped.
                    tp.tweenFactor = 0.0f;
                    tp.duration = 0.3f;
                    tp.from = new Vector3(650, LocalPostion.y);
                    tp.to = new Vector3(0, LocalPostion.y);
                    tp.enabled = true;
                    tp.PlayForward();
                });
            }

            messageInfo = Data as MMessageInfo;
            typeSprite.spriteName = MessageManager.Instance.GetSpriteByType(messageInfo.messageType);
            timeLabel.text = TimeUtils.GetSendMsgState(messageInfo.createTime);

            bool isWanted = MessageManager.Instance.ShowWanted(messageInfo.messageType);
            bool isReward = MessageManager.Instance.ShowReward(messageInfo.messageType);
            // Portrait, name and star are shown only when neither button applies to this message
            // type.
            bool isPlayer = !isWanted && !isReward;

            wantedBtn.gameObject.SetActive(isWanted);
            rewardBtn.gameObject.SetActive(isReward);

            charImageItem.IsActive = isPlayer;
            starLabel.gameObject.SetActive(isPlayer);
            nameLabel.gameObject.SetActive(isPlayer);

            if (isPlayer)
            {
                starLabel.text = messageInfo.star.ToString();
                bool isVip = messageInfo.isVip;
                charImageItem.SetData(1, messageInfo.senderThridUUID, isVip, false);
                // The label tint is reset to white so the text returned by GetNameColorByVIP is
                // drawn as given.
                nameLabel.color = Color.white;
                nameLabel.text = RoleManager.Singleton.GetNameColorByVIP(isVip, messageInfo.senderName);
            }
            
            string description = string.Empty;
            // The array is indexed up to 2, so it must hold at least three entries: description,
            // target id, target name.
            string[] arr = MessageManager.Instance.GetMessageContent(messageInfo);
            description = arr[0];
            targetId = arr[1];
            targetName = arr[2];

            descLabel.color = Color.white;
            // The description is wrapped in an NGUI colour tag, and "[-]" closes it.
            descLabel.text = string.Format("[6D411BFF]{0}[-]", description);
        }

        private void OnWanted(object sender,System.EventArgs e)
        {
            CSIsCanLaunchWanted msg = new CSIsCanLaunchWanted();
            msg.targetId = targetId;
            NetManager.SendMessage(msg);

            //通缉返回的时候如果没有回应，做预防，取消监听
            NotificationManager.Instance.Subscribe("SCIsCanLaunchWanted", SCIsCanLaunchWanted);
            // The timer handle is kept so a reply can cancel the 5-second unsubscribe.
            timer = GameUtils.DelayExcute(5,()=>{
                NotificationManager.Instance.UnSubscribe("SCIsCanLaunchWanted", SCIsCanLaunchWanted);
            });
        }

        /// <summary>
        /// Handles the wanted check reply. On success it opens the wanted screen for the stored
        /// target; otherwise it shows a bubble naming the target. Either way it cancels the timeout
        /// and unsubscribes, so one reply is handled once.
        /// </summary>
        private void SCIsCanLaunchWanted(MessageObject eb)
        {
            SCIsCanLaunchWanted resp = eb.MsgValue as SCIsCanLaunchWanted;
            if (resp.result)
            {
                FuncOpenManager.Singleton.OpenWanted(targetName, targetId);
            }
            else
            {
                BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.badRank, "beWanted", targetName));
            }
            if (timer != null)
            {
                DelayManager.Instance.Destroy(timer);
            }
            NotificationManager.Instance.UnSubscribe("SCIsCanLaunchWanted", SCIsCanLaunchWanted);
        }

        private void OnReward(object sender, System.EventArgs e)
        {
            // RECEIVE_REWARD messages are claimed directly by message id, with no popup.
            if (messageInfo.messageType == MessageManager.RECEIVE_REWARD)
            {
                CSGetBonusInfo msg = new CSGetBonusInfo();
                msg.messageId = messageInfo.messageId;
                NetManager.SendMessage(msg);
                return;
            }

            // Other types need the friend template for the reward amount; if it is missing, the
            // click does nothing.
            FriendTemplate template = FriendManager.Singleton.OnGetFriendBaseInfo();
            if (template == null)
            {
                return;
            }

            RewardData rewardData = null;
            // The amount comes from the template field matching the accepted request type; 4 and
            // "1005" are passed to RewardData as they stand.
            if (messageInfo.messageType == MessageManager.ACCEPT_FRIEND_REQUEST)
            {
                rewardData = new RewardData(4, template.requestSuccess, "1005");
            }
            else if (messageInfo.messageType == MessageManager.ACCEPT_RECALL_REQUEST)
            {
                rewardData = new RewardData(4, template.recallSuccess, "1005");
            }

            // The claim request is sent only from the popup's callback, not when the popup opens.
            RewardManager.Singleton.OpenReceiveReward(new List<RewardData> { rewardData }, () =>
            {
                CSGetBonusInfo msg = new CSGetBonusInfo();
                msg.messageId = messageInfo.messageId;
                NetManager.SendMessage(msg);
            });
        }
    }
}
