/*
 * Protobuf record of one rebate step: an optional price in field 1, an optional state in field 2,
 * and a repeated list of MActivityRechargeBonusInfo in field 3. It does not derive from MsgBase
 * and reports no message id. The two ints use the nullable-field pattern with Specified flags and
 * ShouldSerialize methods; the list has neither, since an empty list simply writes no entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// One recharge rebate step: the amount to reach, its state and its rewards.
    /// </summary>
    [Serializable, ProtoContract(Name = "MActivityRechargeInfo")]
    public class MActivityRechargeInfo
    {
        private int? _price;
        private int? _state;
        /// <summary>
        /// Created with the instance and never replaced; protobuf-net adds decoded entries to it,
        /// and callers fill it in place.
        /// </summary>
        private readonly List<MActivityRechargeBonusInfo> _mActivityRechargeBonusInfo = new List<MActivityRechargeBonusInfo>();

        public MActivityRechargeInfo()
        {
        }

        /// <summary>
        /// Recharge total that unlocks the step.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "price", DataFormat = DataFormat.TwosComplement)]
        public int price
        {
            get { return _price ?? default(int); }
            set { _price = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool priceSpecified
        {
            get { return _price != null; }
            // True on an unset price stores 0; false clears it.
            set { if (value == (_price == null)) _price = value ? price : (int?)null; }
        }

        private bool ShouldSerializeprice() { return priceSpecified; }

        private void Resetprice() { priceSpecified = false; }

        /// <summary>
        /// 1 claimable, 2 claimed.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
            // Unset reads as 0, which is neither listed state; check stateSpecified first.
            get { return _state ?? default(int); }
            set { _state = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool stateSpecified
        {
            get { return _state != null; }
            set { if (value == (_state == null)) _state = value ? state : (int?)null; }
        }

        private bool ShouldSerializestate() { return stateSpecified; }

        private void Resetstate() { stateSpecified = false; }

        [ProtoMember(3, Name = "mActivityRechargeBonusInfo", DataFormat = DataFormat.Default)]
        public List<MActivityRechargeBonusInfo> mActivityRechargeBonusInfo
        {
            get { return _mActivityRechargeBonusInfo; }
        }
    }
}
