/*
 * Reports the outcome of claiming a rebate step as an optional flag and an optional price. Each is
 * held in a nullable field so that absent differs from false or 0. Getters fall back to those
 * defaults, and the Specified, ShouldSerialize and Reset members toggle and report that presence.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Result of claiming a rebate step.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCRechargeRebateBonus")]
    public class SCRechargeRebateBonus : MsgBase
    {
        /// <summary>
        /// Null when no result arrived. The getter then reads false, the same as a refused claim.
        /// </summary>
        private bool? _result;
        private int? _price;

        public SCRechargeRebateBonus()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "result", DataFormat = DataFormat.Default)]
        public bool result
        {
            get { return _result ?? default(bool); }
            set { _result = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool resultSpecified
        {
            get { return _result != null; }
            set { if (value == (_result == null)) _result = value ? result : (bool?)null; }
        }

        private bool ShouldSerializeresult() { return resultSpecified; }

        private void Resetresult() { resultSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "price", DataFormat = DataFormat.TwosComplement)]
        public int price
        {
            // Falls back to 0 when absent. priceSpecified separates that from a sent 0.
            get { return _price ?? default(int); }
            set { _price = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool priceSpecified
        {
            get { return _price != null; }
            // Turning presence on while absent stores 0. Turning it off clears the price.
            set { if (value == (_price == null)) _price = value ? price : (int?)null; }
        }

        private bool ShouldSerializeprice() { return priceSpecified; }

        private void Resetprice() { priceSpecified = false; }

        public override int _msgid()
        {
            // Returns the same constant on every call.
            return 1716;
        }
    }
}
