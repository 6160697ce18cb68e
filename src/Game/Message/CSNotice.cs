/*
 * Carries one optional version string as protobuf field 1, written only when the backing field is
 * not null.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks for the notices, sending the version the client holds; the reply is SCAllNotice.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSNotice")]
    public class CSNotice : MsgBase
    {
        private string _version;

        public CSNotice()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "version", DataFormat = DataFormat.Default)]
        public string version
        {
            // Unset reads as an empty string, yet only an assigned value, even "", marks
            // versionSpecified true and is sent. Clearing the flag removes the value again.
            get { return _version ?? ""; }
            set { _version = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool versionSpecified
        {
            get { return _version != null; }
            set { if (value == (_version == null)) _version = value ? version : (string)null; }
        }

        private bool ShouldSerializeversion() { return versionSpecified; }

        private void Resetversion() { versionSpecified = false; }

        public override int _msgid()
        {
            return 2302;
        }
    }
}
