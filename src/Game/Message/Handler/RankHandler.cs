/*
 * Forwards five ranking and wanted-related server messages unchanged to NotificationManager, each
 * under a key equal to its message name. No model state is written and no null check is made, so
 * listeners receive whatever object arrived.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Net;

namespace Assets.Scripts.Game.Message.Handler
{
    internal class RankHandler : GameMessage
    {
        public RankHandler()
            : base()
        {
        }

        public override void RegisterActions()
        {
            // Each message type is cast to short and paired with the method that forwards it.
            // Listeners must subscribe with exactly these names.
            Register((short) MsgType.SCRankStar, SCRankStar);
            Register((short) MsgType.SCRankEnemy, SCRankEnemy);
            Register((short) MsgType.SCLaunchWanted, SCLaunchWanted);
            Register((short) MsgType.SCFriendRankChanged, SCFriendRankChanged);
            Register((short) MsgType.SCIsCanLaunchWanted, SCIsCanLaunchWanted);
        }

        private void SCRankStar(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCRankStar", obj);
        }

        private void SCRankEnemy(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCRankEnemy", obj);
        }

        private void SCLaunchWanted(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCLaunchWanted", obj);
        }

        private void SCFriendRankChanged(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCFriendRankChanged", obj);
        }

        private void SCIsCanLaunchWanted(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCIsCanLaunchWanted", obj);
        }
    }
}
