/*
 * Forwards the daily task list and task bonus messages to NotificationManager under their own
 * names, without touching any model or checking for null.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Net;
namespace Assets.Scripts.Game.Message.Handler
{
    internal class TaskHandler : GameMessage
    {
        public TaskHandler()
            : base()
        {
        }

        public override void RegisterActions()
        {
            Register((short) MsgType.SCDailyTask, SCDailyTask);
            Register((short) MsgType.SCReceiveTaskBonus, SCReceiveTaskBonus);
        }

        private void SCDailyTask(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCDailyTask", obj);
        }

        private void SCReceiveTaskBonus(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCReceiveTaskBonus", obj);
        }
    }
}
