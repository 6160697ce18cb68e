using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks for the players who attacked the player.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSRankEnemy")]
    public class CSRankEnemy : MsgBase
    {
        public CSRankEnemy()
        {
        }

        public override int _msgid()
        {
            return 1203;
        }
    }
}
