/*
 * Carries one optional 64-bit messageId as protobuf field 1. The field is written only after
 * messageId has been assigned or messageIdSpecified has been set to true.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Takes the reward attached to one mail.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSGetBonusInfo")]
    public class CSGetBonusInfo : MsgBase
    {
        private long? _messageId;

        public CSGetBonusInfo()
        {
        }

        /// <summary>
        /// TwosComplement writes a plain varint, so a negative id would take the full ten bytes,
        /// while small positive ids stay short.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "messageId", DataFormat = DataFormat.TwosComplement)]
        public long messageId
        {
            get { return this._messageId ?? default(long); }
            set { this._messageId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool messageIdSpecified
        {
            get { return this._messageId != null; }
            set { if (value == (this._messageId == null)) this._messageId = value ? this.messageId : (long?)null; }
        }

        private bool ShouldSerializemessageId() { return messageIdSpecified; }

        private void ResetmessageId() { messageIdSpecified = false; }

        public override int _msgid()
        {
            return 1403;
        }
    }
}
