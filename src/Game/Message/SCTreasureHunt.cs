/*
 * Carries puzzle activity state: one optional team id and three repeated lists. The id sits in a
 * nullable field, so absent differs from 0; its getter, Specified twin and ShouldSerialize/Reset
 * pair share that null test. Each list is created once with no setter, so deserializing appends
 * into the existing instances, and a missing field leaves a list empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Puzzle activity state: team, activated fragments, rewards and held fragments.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCTreasureHunt")]
    public class SCTreasureHunt : MsgBase
    {
        /// <summary>
        /// Null when no team id arrived. The getter then reads 0.
        /// </summary>
        private int? _curTreasureTeamId;
        /// <summary>
        /// Never null. Its entries are encoded as varints in list order, duplicates kept.
        /// </summary>
        private readonly List<int> _hasActivatedFragment = new List<int>();
        private readonly List<MActivityRechargeBonusInfo> _mActivityRechargeBonusInfos = new List<MActivityRechargeBonusInfo>();
        /// <summary>
        /// Filled in place from field 4. It stays empty when no entries arrive.
        /// </summary>
        private readonly List<MTreasureHuntFragmentInfo> _mTreasureHuntFragmentInfos = new List<MTreasureHuntFragmentInfo>();

        public SCTreasureHunt()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "curTreasureTeamId", DataFormat = DataFormat.TwosComplement)]
        public int curTreasureTeamId
        {
            get { return _curTreasureTeamId ?? default(int); }
            set { _curTreasureTeamId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool curTreasureTeamIdSpecified
        {
            get { return _curTreasureTeamId != null; }
            // Turning presence on while absent stores 0. Turning it off drops the id.
            set { if (value == (_curTreasureTeamId == null)) _curTreasureTeamId = value ? curTreasureTeamId : (int?)null; }
        }

        private bool ShouldSerializecurTreasureTeamId() { return curTreasureTeamIdSpecified; }

        private void ResetcurTreasureTeamId() { curTreasureTeamIdSpecified = false; }

        /// <summary>
        /// Ids of the fragments already placed.
        /// </summary>
        [ProtoMember(2, Name = "hasActivatedFragment", DataFormat = DataFormat.TwosComplement)]
        public List<int> hasActivatedFragment
        {
            get { return _hasActivatedFragment; }
        }

        /// <summary>
        /// Rewards for completing the puzzle.
        /// </summary>
        [ProtoMember(3, Name = "mActivityRechargeBonusInfos", DataFormat = DataFormat.Default)]
        public List<MActivityRechargeBonusInfo> mActivityRechargeBonusInfos
        {
            get { return _mActivityRechargeBonusInfos; }
        }

        [ProtoMember(4, Name = "mTreasureHuntFragmentInfos", DataFormat = DataFormat.Default)]
        public List<MTreasureHuntFragmentInfo> mTreasureHuntFragmentInfos
        {
            get { return _mTreasureHuntFragmentInfos; }
        }

        public override int _msgid()
        {
            // Returns the same constant on every call.
            return 1717;
        }
    }
}
