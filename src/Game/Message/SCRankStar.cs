using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Answer to the star ranking request; the handler only passes it on.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCRankStar")]
    public class SCRankStar : MsgBase
    {
        public SCRankStar()
        {
        }

        public override int _msgid()
        {
            return 1202;
        }
    }
}
