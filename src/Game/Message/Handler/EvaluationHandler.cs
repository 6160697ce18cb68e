/*
 * Stores the evaluation reply whole as PlayerModelLocator.Instance.fiveStarData, then notifies
 * listeners with the same message, so later readers see the last reply received.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;
namespace Assets.Scripts.Game.Message.Handler
{
    public class EvaluationHandler : GameMessage
    {
        public override void RegisterActions()
        {
            Register(2203, SCEvaluation);
        }

        void SCEvaluation(MsgBase obj)
        {
            SCEvaluation msg = obj as SCEvaluation;
            PlayerModelLocator.Instance.fiveStarData = msg;
            NotificationManager.Instance.Notify("SCEvaluation", obj);
        }
    }
}
