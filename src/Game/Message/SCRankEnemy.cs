/*
 * Carries a repeated list of enemy entries, held in a list created once and never replaced.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The players who attacked the player.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCRankEnemy")]
    public class SCRankEnemy : MsgBase
    {
        private readonly List<MEnemyInfo> _enemyInfoList = new List<MEnemyInfo>();

        public SCRankEnemy()
        {
        }

        [ProtoMember(1, Name = "enemyInfoList", DataFormat = DataFormat.Default)]
        public List<MEnemyInfo> enemyInfoList
        {
            // Empty, never null, when no entries arrive. Entries keep the order they were read in.
            get { return this._enemyInfoList; }
        }

        public override int _msgid()
        {
            return 1204;
        }
    }
}
