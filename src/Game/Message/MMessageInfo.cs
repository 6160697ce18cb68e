/*
 * Carries one mail record through protobuf-net and XmlSerializer, with every field optional. Each
 * field lives in a nullable backing slot, so "never set" stays apart from "set to zero, false or
 * empty". The public property hides this by returning the type's default, and its Specified twin
 * reports and toggles whether the field is present. The ShouldSerialize and Reset methods expose
 * the same flag under the naming pattern that serializers and designers look up by reflection, so
 * only present fields are written. The ProtoMember tags must match the other end of the protocol,
 * and renumbering any of them breaks decoding.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// One mail: its id, kind, time and sender.
    /// </summary>
    [Serializable, ProtoContract(Name = "MMessageInfo")]
    public class MMessageInfo
    {
        /// <summary>
        /// Null means the field was absent from the decoded message or was never assigned; every
        /// backing field below follows this rule.
        /// </summary>
        private long? _messageId;
        private int? _messageType;
        private long? _createTime;
        private string _senderName;
        private string _senderThridUUID;
        private int? _star;
        private bool? _isVip;

        public MMessageInfo()
        {
        }

        /// <summary>
        /// Tag 1 on the wire. TwosComplement writes a plain varint, so a negative value takes ten
        /// bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "messageId", DataFormat = DataFormat.TwosComplement)]
        public long messageId
        {
            // An absent id reads as 0, the same as an id set to 0 on purpose; messageIdSpecified
            // is the only way to tell them apart.
            get { return this._messageId ?? default(long); }
            // Any assignment, 0 included, makes the field present, so it will be written on
            // serialize.
            set { this._messageId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool messageIdSpecified
        {
            get { return this._messageId != null; }
            // Acts only when the flag would change. Setting true on an absent field stores the
            // getter's current value, 0, so the field becomes a written 0. Setting false clears it
            // to null. Setting true on a field already holding 42 keeps 42.
            set { if (value == (this._messageId == null)) this._messageId = value ? this.messageId : (long?)null; }
        }

        /// <summary>
        /// Lets the serializer leave out an absent field instead of writing a default 0.
        /// </summary>
        private bool ShouldSerializemessageId() { return messageIdSpecified; }

        /// <summary>
        /// Clears the field back to absent by going through the Specified setter.
        /// </summary>
        private void ResetmessageId() { messageIdSpecified = false; }

        /// <summary>
        /// Kind of mail; picks its icon, text and button.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "messageType", DataFormat = DataFormat.TwosComplement)]
        public int messageType
        {
            // An absent kind reads as 0 and cannot be told from kind 0 without
            // messageTypeSpecified.
            get { return this._messageType ?? default(int); }
            set { this._messageType = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool messageTypeSpecified
        {
            get { return this._messageType != null; }
            set { if (value == (this._messageType == null)) this._messageType = value ? this.messageType : (int?)null; }
        }

        private bool ShouldSerializemessageType() { return messageTypeSpecified; }

        private void ResetmessageType() { messageTypeSpecified = false; }

        /// <summary>
        /// Server time the mail was sent.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "createTime", DataFormat = DataFormat.TwosComplement)]
        public long createTime
        {
            // An absent time reads as 0, which is time zero rather than "no time".
            get { return this._createTime ?? default(long); }
            set { this._createTime = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool createTimeSpecified
        {
            get { return this._createTime != null; }
            set { if (value == (this._createTime == null)) this._createTime = value ? this.createTime : (long?)null; }
        }

        private bool ShouldSerializecreateTime() { return createTimeSpecified; }

        private void ResetcreateTime() { createTimeSpecified = false; }

        [ProtoMember(4, IsRequired = false, Name = "senderName", DataFormat = DataFormat.Default)]
        public string senderName
        {
            // Strings fall back to an empty string, not null, so callers can use the name
            // directly. Assigning null through this setter makes the field absent again, unlike
            // the numeric fields.
            get { return this._senderName ?? ""; }
            set { this._senderName = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool senderNameSpecified
        {
            get { return this._senderName != null; }
            // For a string, setting true on an absent field stores an empty string, which is then
            // written as a present, empty field.
            set { if (value == (this._senderName == null)) this._senderName = value ? this.senderName : (string)null; }
        }

        private bool ShouldSerializesenderName() { return senderNameSpecified; }

        private void ResetsenderName() { senderNameSpecified = false; }

        [ProtoMember(5, IsRequired = false, Name = "senderThridUUID", DataFormat = DataFormat.Default)]
        public string senderThridUUID
        {
            get { return this._senderThridUUID ?? ""; }
            set { this._senderThridUUID = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool senderThridUUIDSpecified
        {
            get { return this._senderThridUUID != null; }
            set { if (value == (this._senderThridUUID == null)) this._senderThridUUID = value ? this.senderThridUUID : (string)null; }
        }

        private bool ShouldSerializesenderThridUUID() { return senderThridUUIDSpecified; }

        private void ResetsenderThridUUID() { senderThridUUIDSpecified = false; }

        [ProtoMember(6, IsRequired = false, Name = "star", DataFormat = DataFormat.TwosComplement)]
        public int star
        {
            // An absent star reads as 0.
            get { return this._star ?? default(int); }
            set { this._star = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool starSpecified
        {
            get { return this._star != null; }
            set { if (value == (this._star == null)) this._star = value ? this.star : (int?)null; }
        }

        private bool ShouldSerializestar() { return starSpecified; }

        private void Resetstar() { starSpecified = false; }

        [ProtoMember(7, IsRequired = false, Name = "isVip", DataFormat = DataFormat.Default)]
        public bool isVip
        {
            // Reads false both when false was sent and when nothing was sent.
            get { return this._isVip ?? default(bool); }
            set { this._isVip = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool isVipSpecified
        {
            get { return this._isVip != null; }
            // Turning the flag on for an absent isVip stores an explicit false.
            set { if (value == (this._isVip == null)) this._isVip = value ? this.isVip : (bool?)null; }
        }

        private bool ShouldSerializeisVip() { return isVipSpecified; }

        private void ResetisVip() { isVipSpecified = false; }
    }
}
