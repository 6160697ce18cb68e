/*
 * Disconnect reasons, with NONE as the zero default.
 */
namespace Assets.Scripts.Game.Moudles.Login

{
    public enum DisconnectReason
    {
        NONE,
        LOGOUT,
        DISCONNECT,
        PING_TIMEOUT,
        SERVER_EXCEPTION,
        LOGIN_ERROR
    }
}
