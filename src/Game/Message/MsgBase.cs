namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Base of every protobuf message: each carries its code from MessageType.
    /// </summary>
    public abstract class MsgBase
    {
        public abstract int _msgid();
    }
}
