/*
 * Wraps a single optional string, giftCode, as protobuf field 1. The nullable backing field
 * decides through ShouldSerializegiftCode whether the serializer writes it.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Redeems a gift code.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSExchangeGiftCode")]
    public class CSExchangeGiftCode : MsgBase
    {
        private string _giftCode;

        public CSExchangeGiftCode()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "giftCode", DataFormat = DataFormat.Default)]
        public string giftCode
        {
            get { return this._giftCode ?? ""; }
            set { this._giftCode = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool giftCodeSpecified
        {
            get { return this._giftCode != null; }
            // Turning this on for an unset code stores the empty string the getter reports, so an
            // empty field 1 is then sent. Turning it off drops any code, and
            // ShouldSerializegiftCode then returns false.
            set { if (value == (this._giftCode == null)) this._giftCode = value ? this.giftCode : (string)null; }
        }

        private bool ShouldSerializegiftCode() { return giftCodeSpecified; }

        private void ResetgiftCode() { giftCodeSpecified = false; }

        public override int _msgid()
        {
            return 102;
        }
    }
}
