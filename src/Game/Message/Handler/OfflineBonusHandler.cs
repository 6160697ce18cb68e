/*
 * Handles the two offline-bonus server messages. The bonus info message is stored on
 * PlayerModelLocator and then broadcast, while the receive message is only broadcast. Both stop
 * silently on a null message.
 */
using Assets.Scripts.Core.Manager;

using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;
namespace Assets.Scripts.Game.Message.Handler
{
    public class OfflineBonusHandler : GameMessage
    {
        public OfflineBonusHandler()
            : base()
        {
        }

        public override void RegisterActions()
        {
            Register((short)MsgType.SCOfflineBonus, SCOfflineBonus);
            Register((short)MsgType.SCReceiveOfflineBonus, SCReceiveOfflineBonus);
        }

        private void SCReceiveOfflineBonus(MsgBase obj)
        {
            if (obj == null)
            {
                return;
            }
            NotificationManager.Instance.Notify("SCReceiveOfflineBonus", obj);
        }

        private void SCOfflineBonus(MsgBase obj)
        {
            if (obj == null)
            {
                return;
            }
            // The as cast leaves OfflineBonusData null if the message is of another type, but the
            // broadcast below still goes out.
            Assets.Scripts.Game.Message.ModelLocator.PlayerModelLocator.Instance.OfflineBonusData = obj as SCOfflineBonus;
            NotificationManager.Instance.Notify("SCOfflineBonus", obj);
        }
    }
}
