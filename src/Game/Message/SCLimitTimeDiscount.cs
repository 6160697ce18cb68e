/*
 * Carries three optional fields, a productId string (1), an isCanBuy bool (2) and a leftTime long
 * (3), and reports message id 1713. Each is backed by a nullable field, so the getters fall back
 * to "", false or 0. The Specified properties and ShouldSerialize hooks let protobuf-net write
 * only the fields that were set.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The time-limited offer: its product, whether it can be bought and the time left.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCLimitTimeDiscount")]
    public class SCLimitTimeDiscount : MsgBase
    {
        private string _productId;
        private bool? _isCanBuy;
        private long? _leftTime;

        public SCLimitTimeDiscount()
        {
        }

        /// <summary>
        /// Mall product id of the offer.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "productId", DataFormat = DataFormat.Default)]
        public string productId
        {
            // Never returns null; "" may mean either that no product was sent or that an empty id
            // was sent, which productIdSpecified separates.
            get { return _productId ?? ""; }
            set { _productId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool productIdSpecified
        {
            get { return _productId != null; }
            set { if (value == (_productId == null)) _productId = value ? productId : (string)null; }
        }

        private bool ShouldSerializeproductId() { return productIdSpecified; }

        private void ResetproductId() { productIdSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "isCanBuy", DataFormat = DataFormat.Default)]
        public bool isCanBuy
        {
            // An absent isCanBuy reads as false, so a missing field cannot be taken as buyable.
            get { return _isCanBuy ?? default(bool); }
            set { _isCanBuy = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool isCanBuySpecified
        {
            get { return _isCanBuy != null; }
            set { if (value == (_isCanBuy == null)) _isCanBuy = value ? isCanBuy : (bool?)null; }
        }

        private bool ShouldSerializeisCanBuy() { return isCanBuySpecified; }

        private void ResetisCanBuy() { isCanBuySpecified = false; }

        /// <summary>
        /// Time left, in milliseconds.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "leftTime", DataFormat = DataFormat.TwosComplement)]
        public long leftTime
        {
            // Reads 0 when no time was sent; leftTimeSpecified tells that from a sent 0 ms.
            get { return _leftTime ?? default(long); }
            set { _leftTime = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool leftTimeSpecified
        {
            get { return _leftTime != null; }
            // Example: with leftTime absent, setting this true stores 0 and marks it present;
            // setting it false afterwards drops it to null.
            set { if (value == (_leftTime == null)) _leftTime = value ? leftTime : (long?)null; }
        }

        private bool ShouldSerializeleftTime() { return leftTimeSpecified; }

        private void ResetleftTime() { leftTimeSpecified = false; }

        public override int _msgid()
        {
            return 1713;
        }
    }
}
