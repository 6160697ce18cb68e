/*
 * Holds an optional own ranking entry, an optional prize flag and a repeated ranking list. The
 * flag keeps its presence in a nullable field, so a missing value reads as false yet can still be
 * told apart through isCanReceiveBonusSpecified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The fire king ranking: the player's own line, the list, and whether a prize waits.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCActivityAttackTimes")]
    public class SCActivityAttackTimes : MsgBase
    {
        private MAttackTimesInfo _myAttackTimesInfo;
        private bool? _isCanReceiveBonus;
        private readonly List<MAttackTimesInfo> _attackTimesInfoList = new List<MAttackTimesInfo>();

        public SCActivityAttackTimes()
        {
        }

        /// <summary>
        /// This member has no Specified helper: null simply means the server sent no own entry.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "myAttackTimesInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
        public MAttackTimesInfo myAttackTimesInfo
        {
            get { return _myAttackTimesInfo; }
            set { _myAttackTimesInfo = value; }
        }

        [ProtoMember(2, IsRequired = false, Name = "isCanReceiveBonus", DataFormat = DataFormat.Default)]
        public bool isCanReceiveBonus
        {
            get { return _isCanReceiveBonus ?? default(bool); }
            set { _isCanReceiveBonus = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool isCanReceiveBonusSpecified
        {
            get { return _isCanReceiveBonus != null; }
            // Setting true on an unset flag stores false, the default the getter reads; setting
            // false on a set flag clears it back to unsent; any other call changes nothing.
            set { if (value == (_isCanReceiveBonus == null)) _isCanReceiveBonus = value ? isCanReceiveBonus : (bool?)null; }
        }

        private bool ShouldSerializeisCanReceiveBonus() { return isCanReceiveBonusSpecified; }

        private void ResetisCanReceiveBonus() { isCanReceiveBonusSpecified = false; }

        /// <summary>
        /// Field 3 has no setter, so deserialization can only fill the list the initializer
        /// created; it is never null.
        /// </summary>
        [ProtoMember(3, Name = "attackTimesInfoList", DataFormat = DataFormat.Default)]
        public List<MAttackTimesInfo> attackTimesInfoList
        {
            get { return _attackTimesInfoList; }
        }

        public override int _msgid()
        {
            return 1704;
        }
    }
}
