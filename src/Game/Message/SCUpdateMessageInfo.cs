/*
 * Has no fields: its arrival under message number 1405 is itself the sign that new mail is
 * waiting.
 */
using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// New mail is waiting.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCUpdateMessageInfo")]
    public class SCUpdateMessageInfo : MsgBase
    {
        public SCUpdateMessageInfo()
        {
        }

        public override int _msgid()
        {
            return 1405;
        }
    }
}
