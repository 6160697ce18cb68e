/*
 * Bundles three optional strings, orderId, productData and dataSignature, as protobuf fields 1 to
 * 3. Each has its own nullable backing field, a getter that falls back to an empty string, a
 * Specified flag and a ShouldSerialize method, so each is written or left out on its own. Nothing
 * here checks that all three are set before sending.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Hands a store purchase to the server to check: order, product data and its signature.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSGoogleChargeCheck")]
    public class CSGoogleChargeCheck : MsgBase
    {
        private string _orderId;
        private string _productData;
        /// <summary>
        /// Stored and sent as given; no property here trims, alters or encodes any of the three
        /// strings.
        /// </summary>
        private string _dataSignature;

        public CSGoogleChargeCheck()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "orderId", DataFormat = DataFormat.Default)]
        public string orderId
        {
            get { return this._orderId ?? ""; }
            set { this._orderId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool orderIdSpecified
        {
            get { return this._orderId != null; }
            // Setting true on a null orderId stores "", so an empty field 1 is sent. Setting false
            // nulls it, and ShouldSerializeorderId then skips it.
            set { if (value == (this._orderId == null)) this._orderId = value ? this.orderId : (string)null; }
        }

        private bool ShouldSerializeorderId() { return orderIdSpecified; }

        private void ResetorderId() { orderIdSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "productData", DataFormat = DataFormat.Default)]
        public string productData
        {
            get { return this._productData ?? ""; }
            set { this._productData = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool productDataSpecified
        {
            get { return this._productData != null; }
            set { if (value == (this._productData == null)) this._productData = value ? this.productData : (string)null; }
        }

        private bool ShouldSerializeproductData() { return productDataSpecified; }

        private void ResetproductData() { productDataSpecified = false; }

        /// <summary>
        /// Field numbers 1, 2 and 3 are the wire identity of these values. Renumbering or reusing
        /// one changes how existing bytes are read.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "dataSignature", DataFormat = DataFormat.Default)]
        public string dataSignature
        {
            get { return this._dataSignature ?? ""; }
            set { this._dataSignature = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool dataSignatureSpecified
        {
            get { return this._dataSignature != null; }
            set { if (value == (this._dataSignature == null)) this._dataSignature = value ? this.dataSignature : (string)null; }
        }

        private bool ShouldSerializedataSignature() { return dataSignatureSpecified; }

        private void ResetdataSignature() { dataSignatureSpecified = false; }

        public override int _msgid()
        {
            return 1006;
        }
    }
}
