using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks for the player's mail.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSReqMessage")]
    public class CSReqMessage : MsgBase
    {
        public CSReqMessage()
        {
        }

        public override int _msgid()
        {
            return 1401;
        }
    }
}
