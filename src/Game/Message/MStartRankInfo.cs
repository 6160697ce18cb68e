/*
 * Pairs a rank number with another player's short card as one protobuf-net message. rank follows
 * the optional-with-Specified pattern, while the nested card is a plain reference.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// One player's place in the friends' star ranking.
    /// </summary>
    [Serializable, ProtoContract(Name = "MStartRankInfo")]
    public class MStartRankInfo
    {
        private int? _rank;
        /// <summary>
        /// The nested card has no Specified flag; null itself means absent.
        /// </summary>
        private MWheelSimpleInfo _starRankInfo;

        public MStartRankInfo()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "rank", DataFormat = DataFormat.TwosComplement)]
        public int rank
        {
            // An absent rank reads as 0; rankSpecified tells it apart from an explicit 0.
            get { return this._rank ?? default(int); }
            set { this._rank = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool rankSpecified
        {
            get { return this._rank != null; }
            set { if (value == (this._rank == null)) this._rank = value ? this.rank : (int?)null; }
        }

        private bool ShouldSerializerank() { return rankSpecified; }

        private void Resetrank() { rankSpecified = false; }

        /// <summary>
        /// DefaultValue(null) marks null as the default, and a null card is not written, so a
        /// receiver can get starRankInfo as null and must check it before reading its fields.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "starRankInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
        public MWheelSimpleInfo starRankInfo
        {
            get { return this._starRankInfo; }
            set { this._starRankInfo = value; }
        }
    }
}
