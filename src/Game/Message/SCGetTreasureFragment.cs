/*
 * Carries the MTreasureHuntFragmentInfo entries of repeated protobuf field 1 and reports message
 * id 1728.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Fragments the player just received.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCGetTreasureFragment")]
    public class SCGetTreasureFragment : MsgBase
    {
        /// <summary>
        /// Readonly and created with the object, so the getter never returns null; decoding adds
        /// entries here, and no fragments means an empty list.
        /// </summary>
        private readonly List<MTreasureHuntFragmentInfo> _mTreasureHuntFragmentInfos = new List<MTreasureHuntFragmentInfo>();

        public SCGetTreasureFragment()
        {
        }

        [ProtoMember(1, Name = "mTreasureHuntFragmentInfos", DataFormat = DataFormat.Default)]
        public List<MTreasureHuntFragmentInfo> mTreasureHuntFragmentInfos
        {
            get { return _mTreasureHuntFragmentInfos; }
        }

        public override int _msgid()
        {
            return 1728;
        }
    }
}
