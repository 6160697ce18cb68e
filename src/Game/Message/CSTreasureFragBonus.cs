using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Claims the reward of a finished puzzle; the reply is SCTreasureFragBonus.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSTreasureFragBonus")]
    public class CSTreasureFragBonus : MsgBase
    {
        public CSTreasureFragBonus()
        {
        }

        public override int _msgid()
        {
            return 1726;
        }
    }
}
