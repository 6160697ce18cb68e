/*
 * Reports the id of one mail as optional long field 1 and message id 1404.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The reward of one mail was taken; the mail is gone.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCGetBonusSucc")]
    public class SCGetBonusSucc : MsgBase
    {
        /// <summary>
        /// Null until set or decoded; a missing id reads as 0 through messageId, so check
        /// messageIdSpecified first.
        /// </summary>
        private long? _messageId;

        public SCGetBonusSucc()
        {
        }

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
            // Changes nothing when already in the requested state; turning it on for an absent id
            // stores 0, and turning it off drops the id.
            set { if (value == (this._messageId == null)) this._messageId = value ? this.messageId : (long?)null; }
        }

        private bool ShouldSerializemessageId() { return messageIdSpecified; }

        private void ResetmessageId() { messageIdSpecified = false; }

        public override int _msgid()
        {
            return 1404;
        }
    }
}
