/*
 * Keeps the inbox in MessageModelLocator.Instance.messageInfos in step with server replies, and
 * notifies listeners after each one.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;

namespace Assets.Scripts.Game.Message.Handler
{
    class MessageHandler : GameMessage
    {
        public override void RegisterActions()
        {
            Register(1402, SCShowMessage);
            Register(1404, SCGetBonusSucc);
            Register(1405, SCUpdateMessageInfo);
        }

        void SCShowMessage(MsgBase obj)
        {
            // A null reply clears the stored list instead of being ignored, and listeners are then
            // notified with null.
            if (obj != null)
            {
                SCShowMessage msg = obj as SCShowMessage;
                MessageModelLocator.Instance.messageInfos = msg.msgInfos;
            }
            else
            {
                MessageModelLocator.Instance.messageInfos = null;
            }
            NotificationManager.Instance.Notify("SCShowMessage", obj);
        }

        void SCGetBonusSucc(MsgBase obj)
        {
            SCGetBonusSucc msg = obj as SCGetBonusSucc;
            var infos = MessageModelLocator.Instance.messageInfos;
            if (infos != null)
            {
                // The count is read once into j, so the break after RemoveAt is what stops the
                // loop from indexing past the shortened list. Only the first entry with a matching
                // messageId is removed, and nothing is removed when the list is null.
                for (int i = 0, j = infos.Count; i < j; i++)
                {
                    if (infos[i].messageId == msg.messageId)
                    {
                        MessageModelLocator.Instance.messageInfos.RemoveAt(i);
                        break;
                    }
                }
            }
            NotificationManager.Instance.Notify("SCGetBonusSucc", obj);
        }

        void SCUpdateMessageInfo(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCUpdateMessageInfo", obj);
        }
    }
}
