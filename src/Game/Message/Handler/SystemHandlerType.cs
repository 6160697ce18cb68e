/*
 * Result codes that SystemHandler compares against the exception message's resultCode.
 */
namespace Assets.Scripts.Game.Message.Handler
{
    public class SystemHandlerType
    {
        public const int LOGIN_ERROR = 1;

        public const int EXCHANGE_ERROR = 5;

        public const int BUBBLE_MESSAGE = 9997;

        public const int TIP_MESSAGE = 9998;

        public const int SERVER_ERROR = 9999;
    }
}
