/*
 * Forwards friend-list replies to listeners under NotificationType names. Only the free-energy
 * reply is stored: its friend list goes into FriendManager.Singleton.mfriendList, and that
 * notification carries no payload.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Net;

namespace Assets.Scripts.Game.Message.Handler
{
    public class FriendsHandler : GameMessage
    {

        public override void RegisterActions()
        {
            Register(1502, OnSCFreeEnergyFriends);
            Register(1506, OnSCReCallFriendList);
            Register(1508, OnSCInviteFriendList);
            Register(1511, OnSCHasReCallFriendList);
            Register(1512, OnSCInviteTheReward);
        }

        /// <summary>
        /// This handler and the three after it store nothing and pass the raw message as payload.
        /// </summary>
        private void OnSCInviteTheReward(MsgBase obj)
        {
            NotificationManager.Instance.Notify(NotificationType.SCINVITE_THEREWARD, obj);
        }

        private void OnSCInviteFriendList(MsgBase obj)
        {
            NotificationManager.Instance.Notify(NotificationType.SCINVITE_FRIENDLIST, obj);
        }

        private void OnSCHasReCallFriendList(MsgBase obj)
        {
            NotificationManager.Instance.Notify(NotificationType.SCHASRECALL_FRIENDLIST, obj);
        }

        private void OnSCReCallFriendList(MsgBase obj)
        {
            NotificationManager.Instance.Notify(NotificationType.SCRECALL_FRIENDLIST, obj);
        }

        private void OnSCFreeEnergyFriends(MsgBase obj)
        {
            var msg = obj as SCFreeEnergyFriends;
            FriendManager.Singleton.mfriendList = msg.friendInfos;
            // Notify is called without obj, so code handling SCFREEENERGY_FRIENDS has only
            // FriendManager's list to go on.
            NotificationManager.Instance.Notify(NotificationType.SCFREEENERGY_FRIENDS);
        }

    }
}
