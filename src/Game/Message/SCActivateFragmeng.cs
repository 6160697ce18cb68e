/*
 * Message body with one repeated field of fragment gift notes; MsgParser finds this class by its
 * code 1725 and protobuf-net fills the list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The fragment gift notes.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCActivateFragmeng")]
    public class SCActivateFragmeng : MsgBase
    {
        private readonly List<MTreasureHuntMessageInfo> _mTreasureHuntMessageInfos = new List<MTreasureHuntMessageInfo>();

        /// <summary>
        /// Parameterless so MsgParser can build one through Activator.CreateInstance just to read
        /// its code.
        /// </summary>
        public SCActivateFragmeng()
        {
        }

        [ProtoMember(1, Name = "mTreasureHuntMessageInfos", DataFormat = DataFormat.Default)]
        public List<MTreasureHuntMessageInfo> mTreasureHuntMessageInfos
        {
            get { return _mTreasureHuntMessageInfos; }
        }

        public override int _msgid()
        {
            return 1725;
        }
    }
}
