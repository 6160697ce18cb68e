using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks for the login bonus state; the reply is SCLoginBonus.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSLoginBonus")]
    public class CSLoginBonus : MsgBase
    {
        public CSLoginBonus()
        {
        }

        public override int _msgid()
        {
            return 1801;
        }
    }
}
