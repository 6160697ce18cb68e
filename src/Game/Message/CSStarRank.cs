using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks where the player's stars place them among all players.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSStarRank")]
    public class CSStarRank : MsgBase
    {
        public CSStarRank()
        {
        }

        public override int _msgid()
        {
            return 407;
        }
    }
}
