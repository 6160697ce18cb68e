/*
 * Carries an optional int flag (field 1) and an optional productId string (field 2) and reports
 * message id 1007; nullable backing fields keep an unsent value apart from 0 or an empty string.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Result of a purchase check; flag 1 means the product is to be delivered.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCGoogleChargeCheck")]
    public class SCGoogleChargeCheck : MsgBase
    {
        private int? _flag;
        private string _productId;

        public SCGoogleChargeCheck()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "flag", DataFormat = DataFormat.TwosComplement)]
        public int flag
        {
            // An absent flag reads as 0, so a message without field 1 never reads as flag 1.
            get { return this._flag ?? default(int); }
            set { this._flag = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool flagSpecified
        {
            get { return this._flag != null; }
            set { if (value == (this._flag == null)) this._flag = value ? this.flag : (int?)null; }
        }

        /// <summary>
        /// protobuf-net asks this before writing field 1, leaving an unset flag off the wire
        /// instead of sending 0.
        /// </summary>
        private bool ShouldSerializeflag() { return flagSpecified; }

        private void Resetflag() { flagSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "productId", DataFormat = DataFormat.Default)]
        public string productId
        {
            // Returns "" when no productId came, so it is never null; productIdSpecified reveals
            // whether one was sent.
            get { return this._productId ?? ""; }
            set { this._productId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool productIdSpecified
        {
            get { return this._productId != null; }
            set { if (value == (this._productId == null)) this._productId = value ? this.productId : (string)null; }
        }

        private bool ShouldSerializeproductId() { return productIdSpecified; }

        private void ResetproductId() { productIdSpecified = false; }

        public override int _msgid()
        {
            return 1007;
        }
    }
}
