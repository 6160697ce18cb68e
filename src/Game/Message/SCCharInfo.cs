/*
 * Carries one optional MWheelCharInfo payload as protobuf field 1 and reports message id 608
 * through the MsgBase override.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Another player's wheel card and island.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCCharInfo")]
    public class SCCharInfo : MsgBase
    {
        private MWheelCharInfo _charInfo;

        public SCCharInfo()
        {
        }

        /// <summary>
        /// Null is declared the default, so a charInfo that was never set writes no field 1 and
        /// reads back as null.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "charInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
        public MWheelCharInfo charInfo
        {
            get { return this._charInfo; }
            set { this._charInfo = value; }
        }

        public override int _msgid()
        {
            return 608;
        }
    }
}
