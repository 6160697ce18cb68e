/*
 * Turns the server's exception message into a client reaction chosen by its result code: a log-out
 * with a message tip, a disconnect notification, a bubble, or a message tip. The reason text is
 * logged before and after the reaction.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Moudles.Login;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Game.Net;

namespace Assets.Scripts.Game.Message.Handler
{
    public class SystemHandler : GameMessage
    {
        public SystemHandler()
            : base()
        {
        }

        public override void RegisterActions()
        {
            Register((short)MsgType.SCGameExceptionMsg, SCGameExceptionMsg);
        }

        private void SCGameExceptionMsg(MsgBase obj)
        {
            SCGameExceptionMsg gameExceptionMsg = obj as SCGameExceptionMsg;
            GameLogger.Log("message" + gameExceptionMsg.reason);
            // Codes are matched against the SystemHandlerType constants. Any code without a case,
            // including EXCHANGE_ERROR, takes the default branch.
            switch (gameExceptionMsg.resultCode)
            {
                case SystemHandlerType.LOGIN_ERROR:
                    // The waiting view is hidden first so the tip is not left behind it. A log-out
                    // clears the game's views and data on the way back to login, and the tip then
                    // shows over the login scene.
                    SceneManager.Instance.HideWaiting();
                    LoginController.Instance.Logout();
                    TopManager.Instance.ToggleView(TopManager.TopType.MESSAGE, 1, gameExceptionMsg.reason);
                    break;
                case SystemHandlerType.SERVER_ERROR:
                    // No view is shown here. The disconnect is raised as the _DISCONNECTED
                    // notification, with SERVER_EXCEPTION as its value, for its listeners to
                    // handle.
                    NotificationManager.Instance.Notify("_DISCONNECTED", DisconnectReason.SERVER_EXCEPTION);
                    break;
                case SystemHandlerType.BUBBLE_MESSAGE:
                    BubbleManager.Instance.ShowBubble(gameExceptionMsg.reason);
                    break;
                case SystemHandlerType.TIP_MESSAGE:
                    TopManager.Instance.ToggleView(TopManager.TopType.MESSAGE, 1, gameExceptionMsg.reason);
                    break;
                default:
                    // Same reaction as TIP_MESSAGE, so an unknown code still shows the reason
                    // text.
                    TopManager.Instance.ToggleView(TopManager.TopType.MESSAGE, 1, gameExceptionMsg.reason);
                    break;
            }
            GameLogger.Log("errorcode :" + gameExceptionMsg.resultCode + "errorReason" + gameExceptionMsg.reason);
        }
    }
}
