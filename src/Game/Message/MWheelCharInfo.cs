/*
 * Bundles another player's string id with two nested messages, the short card and the island, in
 * one protobuf-net message. Only id uses the Specified pattern; the nested parts signal absence by
 * being null.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Another player met through the wheel: id, short card and island.
    /// </summary>
    [Serializable, ProtoContract(Name = "MWheelCharInfo")]
    public class MWheelCharInfo
    {
        private string _id;
        private MWheelSimpleInfo _simpleInfo;
        private MIsland _island;

        public MWheelCharInfo()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "id", DataFormat = DataFormat.Default)]
        public string id
        {
            // This id is a string that reads as "" when absent; assigning null makes it absent
            // again.
            get { return this._id ?? ""; }
            set { this._id = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool idSpecified
        {
            get { return this._id != null; }
            set { if (value == (this._id == null)) this._id = value ? this.id : (string)null; }
        }

        private bool ShouldSerializeid() { return idSpecified; }

        private void Resetid() { idSpecified = false; }

        /// <summary>
        /// A null simpleInfo is not written, so after decoding it may be null and must be checked
        /// first.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "simpleInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
        public MWheelSimpleInfo simpleInfo
        {
            get { return this._simpleInfo; }
            set { this._simpleInfo = value; }
        }

        /// <summary>
        /// Like simpleInfo, island has no presence flag; null both means absent and is the declared
        /// default.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "island", DataFormat = DataFormat.Default), DefaultValue(null)]
        public MIsland island
        {
            get { return this._island; }
            set { this._island = value; }
        }
    }
}
