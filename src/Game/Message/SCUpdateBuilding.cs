/*
 * Carries a building change pushed by the server: the building itself, its type and a reason code.
 * Type and reason are nullable so an absent field stays distinct from 0, which matters because 0
 * is a real reason (built). The Specified flags and ShouldSerialize/Reset pairs let protobuf-net
 * write and clear only fields that were set. The building is a plain reference that stays null
 * when it is not sent.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// A building changed: the new building, its type and why (0 built, 1 repaired).
    /// </summary>
    [Serializable, ProtoContract(Name = "SCUpdateBuilding")]
    public class SCUpdateBuilding : MsgBase
    {
        private MBuilding _building;
        private int? _type;
        private int? _reason;

        public SCUpdateBuilding()
        {
        }

        /// <summary>
        /// DefaultValue(null) marks null as the default, so a message without field 1 leaves this
        /// null.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "building", DataFormat = DataFormat.Default), DefaultValue(null)]
        public MBuilding building
        {
            get { return this._building; }
            set { this._building = value; }
        }

        /// <summary>
        /// Type of the building that changed.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type ?? default(int); }
            set { this._type = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool typeSpecified
        {
            get { return this._type != null; }
            // Setting true on an unset type stores 0, and setting false clears it. A call that
            // matches the current presence does nothing.
            set { if (value == (this._type == null)) this._type = value ? this.type : (int?)null; }
        }

        private bool ShouldSerializetype() { return typeSpecified; }

        private void Resettype() { typeSpecified = false; }

        /// <summary>
        /// 0 built (a star is won), 1 repaired.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "reason", DataFormat = DataFormat.TwosComplement)]
        public int reason
        {
            // An unset reason also reads 0, the same as built, so check reasonSpecified to tell
            // them apart.
            get { return this._reason ?? default(int); }
            set { this._reason = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool reasonSpecified
        {
            get { return this._reason != null; }
            set { if (value == (this._reason == null)) this._reason = value ? this.reason : (int?)null; }
        }

        private bool ShouldSerializereason() { return reasonSpecified; }

        private void Resetreason() { reasonSpecified = false; }

        public override int _msgid()
        {
            return 406;
        }
    }
}
