/*
 * Carries an optional running total and a repeated list of rebate step entries. The total sits in
 * a nullable field, so an absent total differs from 0; its getter, Specified twin and
 * ShouldSerialize/Reset pair all rest on that null test. The list is created once with no setter,
 * and deserializing fills it in place.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Recharge rebate: how much was paid and every step.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCRechargeRebate")]
    public class SCRechargeRebate : MsgBase
    {
        /// <summary>
        /// Null means no total arrived. The getter then reads 0.
        /// </summary>
        private int? _hasCost;
        private readonly List<MActivityRechargeInfo> _mActivityRechargeInfo = new List<MActivityRechargeInfo>();

        public SCRechargeRebate()
        {
        }

        /// <summary>
        /// Recharge total so far.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "hasCost", DataFormat = DataFormat.TwosComplement)]
        public int hasCost
        {
            get { return _hasCost ?? default(int); }
            set { _hasCost = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool hasCostSpecified
        {
            get { return _hasCost != null; }
            // Turning presence on while absent stores 0. Asking for the state it already has
            // leaves the total as it is.
            set { if (value == (_hasCost == null)) _hasCost = value ? hasCost : (int?)null; }
        }

        private bool ShouldSerializehasCost() { return hasCostSpecified; }

        private void ResethasCost() { hasCostSpecified = false; }

        [ProtoMember(2, Name = "mActivityRechargeInfo", DataFormat = DataFormat.Default)]
        public List<MActivityRechargeInfo> mActivityRechargeInfo
        {
            // Never null. It stays empty when no steps arrive, and the steps keep their wire
            // order.
            get { return _mActivityRechargeInfo; }
        }

        public override int _msgid()
        {
            // Returns the same constant on every call.
            return 1714;
        }
    }
}
