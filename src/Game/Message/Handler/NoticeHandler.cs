/*
 * Stores the version, notice list and hasNew flag from the notice reply in
 * NoticeModelLocator.Singleton.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;

namespace Assets.Scripts.Game.Message.Handler
{
    class NoticeHandler : GameMessage
    {
        public override void RegisterActions()
        {
            Register(2303, SCAllNotice);
        }

        void SCAllNotice(MsgBase obj)
        {
            // A null reply keeps the stored notices, but listeners are still notified, with null
            // as payload.
            if (obj != null)
            {
                SCAllNotice msg = obj as SCAllNotice;
                NoticeModelLocator.Singleton.Version = msg.version;
                NoticeModelLocator.Singleton.NiticeInfos = msg.noticeInfos;
                NoticeModelLocator.Singleton.hasNew = msg.hasNew;
            }
            NotificationManager.Instance.Notify("SCAllNotice", obj);
        }
    }
}
