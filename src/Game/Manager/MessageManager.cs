using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Moudles.Guide;
using Assets.Scripts.Game.UI;
using UnityEngine;

namespace Assets.Scripts.Game.Manager
{
    /// <summary>
    /// The player's mail: opens the mailbox when it arrives, sorts it, and gives each kind of mail its icon,
    /// text and button (a wanted button for attacks and thefts, a reward button for rewards); also
    /// shows short NPC tips.
    /// </summary>
    public class MessageManager
    {
        /// <summary>
        /// Mail kinds (MMessageInfo.messageType).
        /// </summary>
        public const int ATTACK = 1;
        public const int STEAL = 2;
        public const int ACCEPT_FRIEND_REQUEST = 3;
        public const int ACCEPT_RECALL_REQUEST = 4;
        public const int RECEIVE_REWARD = 5;

        /// <summary>
        /// Seconds an NPC tip stays up.
        /// </summary>
        private const float NpcTipSeconds = 3f;

        private UINPCTalk npcTip;

        private Timer npcTipTimer;

        public static MessageManager Instance
        {
            get { return SingletonProvider<MessageManager>.Instance; }
        }

        /// <summary>
        /// Opens the mailbox whenever the mail the menu asked for (CSReqMessage) arrives.
        /// </summary>
        public void Init()
        {
            NotificationManager.Instance.UnSubscribe("SCShowMessage", SCShowMessage);
            NotificationManager.Instance.Subscribe("SCShowMessage", SCShowMessage);
        }

        private void SCShowMessage(MessageObject eb)
        {
            WindowManager.ShowWindow((int)WindowEnum.WindowMessage);
        }

        /// <summary>
        /// Stops listening, removes the NPC tip and forgets the manager, so the next login starts
        /// afresh.
        /// </summary>
        public void Reset()
        {
            NotificationManager.Instance.UnSubscribe("SCShowMessage", SCShowMessage);
            HideNPCTip();
            SingletonProvider<MessageManager>.Clear();
        }

        /// <summary>
        /// Newest mail first; mail of the same time by id, newest first.
        /// </summary>
        public int MsgSort(MMessageInfo a, MMessageInfo b)
        {
            int byTime = b.createTime.CompareTo(a.createTime);
            return byTime != 0 ? byTime : b.messageId.CompareTo(a.messageId);
        }

        /// <summary>
        /// The icon of a mail kind.
        /// </summary>
        public string GetSpriteByType(int messageType)
        {
            return "icon_msg_" + messageType;
        }

        /// <summary>
        /// Attacks and thefts offer to put a bounty on the sender.
        /// </summary>
        public bool ShowWanted(int messageType)
        {
            return messageType == ATTACK || messageType == STEAL;
        }

        /// <summary>
        /// Rewards and accepted friend or recall requests carry a reward to take.
        /// </summary>
        public bool ShowReward(int messageType)
        {
            return messageType == RECEIVE_REWARD || messageType == ACCEPT_FRIEND_REQUEST || messageType == ACCEPT_RECALL_REQUEST;
        }

        /// <summary>
        /// The mail's text (the kind's text with the sender's name), the sender's id and name.
        /// </summary>
        public string[] GetMessageContent(MMessageInfo info)
        {
            string senderName = info.senderName ?? string.Empty;
            string description = Lang.GetValue(MoudleName.message, "msgType" + info.messageType, senderName);
            return new string[] { description, info.senderThridUUID ?? string.Empty, senderName };
        }

        /// <summary>
        /// Shows an NPC saying tip at position on the tip layer for a few seconds; a new tip
        /// replaces the one showing.
        /// </summary>
        public void ShowNPCTip(string tip, Vector3 position)
        {
            HideNPCTip();
            Transform parent = LayerManager.Instance.GetLayerContainer(GameLayerType.TipLayer);
            UINPCTalk talk = new UINPCTalk();
            talk.SetParent(parent);
            talk.LocalPostion = position;
            talk.SetTalk(tip);
            npcTip = talk;
            npcTipTimer = GameUtils.DelayExcute(NpcTipSeconds, () =>
            {
                if (npcTip == talk)
                {
                    npcTipTimer = null;
                    HideNPCTip();
                }
            });
        }

        private void HideNPCTip()
        {
            if (npcTipTimer != null)
            {
                DelayManager.Instance.Destroy(npcTipTimer);
                npcTipTimer = null;
            }
            if (npcTip != null)
            {
                npcTip.Destroy();
                npcTip = null;
            }
        }
    }
}
