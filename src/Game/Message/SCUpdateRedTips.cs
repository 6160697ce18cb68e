/*
 * Carries one changed red badge as a single MRedTipsInfo, which stays null when the message leaves
 * it out. Because null already marks absence, it needs no Specified flag.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// One red badge that changed.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCUpdateRedTips")]
    public class SCUpdateRedTips : MsgBase
    {
        private MRedTipsInfo _mRedTipInfos;

        public SCUpdateRedTips()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "mRedTipInfos", DataFormat = DataFormat.Default), DefaultValue(null)]
        public MRedTipsInfo mRedTipInfos
        {
            get { return _mRedTipInfos; }
            set { _mRedTipInfos = value; }
        }

        public override int _msgid()
        {
            return 2004;
        }
    }
}
