/*
 * Request holding one optional price, reported as message id 1715. priceSpecified and
 * ShouldSerializeprice both test the nullable field, so price is sent only after being assigned,
 * even when assigned 0.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Claims the rebate step of a price; the reply is SCRechargeRebateBonus.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSRechargeRebateBonus")]
    public class CSRechargeRebateBonus : MsgBase
    {
        private int? _price;

        public CSRechargeRebateBonus()
        {
        }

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
            // True on an unset price stores 0; false sets it back to null; a request matching the
            // current state is ignored.
            set { if (value == (_price == null)) _price = value ? price : (int?)null; }
        }

        private bool ShouldSerializeprice() { return priceSpecified; }

        private void Resetprice() { priceSpecified = false; }

        public override int _msgid()
        {
            return 1715;
        }
    }
}
