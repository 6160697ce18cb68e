/*
 * Carries the wheel's current steal target as one MWheelSimpleInfo. The reference stays null when
 * the server leaves field 1 out, so null marks absence and no Specified flag is needed.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The wheel's current steal target.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCWheelInfo")]
    public class SCWheelInfo : MsgBase
    {
        private MWheelSimpleInfo _charInfo;

        public SCWheelInfo()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "charInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
        public MWheelSimpleInfo charInfo
        {
            get { return this._charInfo; }
            set { this._charInfo = value; }
        }

        public override int _msgid()
        {
            return 602;
        }
    }
}
