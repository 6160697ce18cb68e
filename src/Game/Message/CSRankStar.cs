using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks for the star ranking list the rank window shows.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSRankStar")]
    public class CSRankStar : MsgBase
    {
        public CSRankStar()
        {
        }

        public override int _msgid()
        {
            return 1201;
        }
    }
}
