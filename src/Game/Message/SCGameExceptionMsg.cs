/*
 * Carries an optional int code (field 1) and an optional string text (field 2), each backed by a
 * nullable field so that absence differs from 0 or an empty string, and reports message id 101.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// An error from the server: a result code and the text to show.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCGameExceptionMsg")]
    public class SCGameExceptionMsg : MsgBase
    {
        /// <summary>
        /// Null means the field was absent from the message; any assignment, even 0 or "", makes it
        /// present.
        /// </summary>
        private int? _resultCode;
        private string _reason;

        public SCGameExceptionMsg()
        {
        }

        /// <summary>
        /// One of SystemHandlerType's codes.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "resultCode", DataFormat = DataFormat.TwosComplement)]
        public int resultCode
        {
            // Reads 0 when no code arrived; resultCodeSpecified tells that apart from a real 0.
            get { return this._resultCode ?? default(int); }
            set { this._resultCode = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool resultCodeSpecified
        {
            get { return this._resultCode != null; }
            set { if (value == (this._resultCode == null)) this._resultCode = value ? this.resultCode : (int?)null; }
        }

        /// <summary>
        /// protobuf-net calls this before writing field 1, so an unset code is left out rather than
        /// sent as 0.
        /// </summary>
        private bool ShouldSerializeresultCode() { return resultCodeSpecified; }

        private void ResetresultCode() { resultCodeSpecified = false; }

        /// <summary>
        /// Text shown to the player.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "reason", DataFormat = DataFormat.Default)]
        public string reason
        {
            // Null becomes "" here, so callers never get null even when no text was sent.
            get { return this._reason ?? ""; }
            set { this._reason = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool reasonSpecified
        {
            get { return this._reason != null; }
            set { if (value == (this._reason == null)) this._reason = value ? this.reason : (string)null; }
        }

        private bool ShouldSerializereason() { return reasonSpecified; }

        private void Resetreason() { reasonSpecified = false; }

        public override int _msgid()
        {
            return 101;
        }
    }
}
