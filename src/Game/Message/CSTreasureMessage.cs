using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks for the fragment gift notes; the reply is SCActivateFragmeng.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSTreasureMessage")]
    public class CSTreasureMessage : MsgBase
    {
        public CSTreasureMessage()
        {
        }

        public override int _msgid()
        {
            return 1724;
        }
    }
}
