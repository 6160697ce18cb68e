/*
 * Packs a single optional charId string into protobuf field 1. ShouldSerializecharId checks the
 * backing field, so the string is written only when that field is not null.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks for another player's wheel card and island.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSCharInfo")]
    public class CSCharInfo : MsgBase
    {
        private string _charId;

        public CSCharInfo()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "charId", DataFormat = DataFormat.Default)]
        public string charId
        {
            // Reads as an empty string when unset, but only a non-null backing value is written.
            // Assigning "" still marks the field as specified.
            get { return this._charId ?? ""; }
            set { this._charId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool charIdSpecified
        {
            get { return this._charId != null; }
            set { if (value == (this._charId == null)) this._charId = value ? this.charId : (string)null; }
        }

        private bool ShouldSerializecharId() { return charIdSpecified; }

        private void ResetcharId() { charIdSpecified = false; }

        public override int _msgid()
        {
            return 607;
        }
    }
}
