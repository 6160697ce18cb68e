/*
 * Carries the outcome of a spin that landed on attack: the slot as a nullable int, the target as a
 * reference that stays null when left out, and the enemy list as repeated field 3. The slot
 * follows the same Specified/ShouldSerialize/Reset pattern as the other messages, so protobuf-net
 * writes it only when it is set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// A spin that stopped on attack: the slot, the target and the enemy list.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCWheelResultAttack")]
    public class SCWheelResultAttack : MsgBase
    {
        private int? _wheelId;
        private MWheelCharInfo _charInfo;
        /// <summary>
        /// The list is readonly and created up front, so enemyList is never null and an absent
        /// field 3 leaves it empty. protobuf-net fills a get-only list by adding the decoded
        /// entries to it, which is why there is no setter.
        /// </summary>
        private readonly List<MEnemyInfo> _enemyList = new List<MEnemyInfo>();

        public SCWheelResultAttack()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "wheelId", DataFormat = DataFormat.TwosComplement)]
        public int wheelId
        {
            get { return this._wheelId ?? default(int); }
            set { this._wheelId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool wheelIdSpecified
        {
            get { return this._wheelId != null; }
            set { if (value == (this._wheelId == null)) this._wheelId = value ? this.wheelId : (int?)null; }
        }

        private bool ShouldSerializewheelId() { return wheelIdSpecified; }

        private void ResetwheelId() { wheelIdSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "charInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
        public MWheelCharInfo charInfo
        {
            get { return this._charInfo; }
            set { this._charInfo = value; }
        }

        [ProtoMember(3, Name = "enemyList", DataFormat = DataFormat.Default)]
        public List<MEnemyInfo> enemyList
        {
            get { return this._enemyList; }
        }

        public override int _msgid()
        {
            return 606;
        }
    }
}
