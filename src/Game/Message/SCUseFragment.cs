/*
 * Carries the server's answer to placing a fragment, with the same layout as the unload answer but
 * its own message number: a success flag and the fragment id. Both are nullable, so unset stays
 * distinct from false or 0. The getters fall back to the defaults, the Specified flags report and
 * switch presence, and ShouldSerialize/Reset let protobuf-net leave unset fields off the wire.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Result of placing a fragment.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCUseFragment")]
    public class SCUseFragment : MsgBase
    {
        private bool? _result;
        private int? _fragmentId;

        public SCUseFragment()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "result", DataFormat = DataFormat.Default)]
        public bool result
        {
            get { return _result ?? default(bool); }
            set { _result = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool resultSpecified
        {
            get { return _result != null; }
            set { if (value == (_result == null)) _result = value ? result : (bool?)null; }
        }

        private bool ShouldSerializeresult() { return resultSpecified; }

        private void Resetresult() { resultSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "fragmentId", DataFormat = DataFormat.TwosComplement)]
        public int fragmentId
        {
            // An unset id reads 0, so use fragmentIdSpecified wherever 0 could be taken for a real
            // id.
            get { return _fragmentId ?? default(int); }
            set { _fragmentId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool fragmentIdSpecified
        {
            get { return _fragmentId != null; }
            set { if (value == (_fragmentId == null)) _fragmentId = value ? fragmentId : (int?)null; }
        }

        private bool ShouldSerializefragmentId() { return fragmentIdSpecified; }

        private void ResetfragmentId() { fragmentIdSpecified = false; }

        public override int _msgid()
        {
            // This number differs from the unload answer's, which keeps these two identically laid
            // out messages apart on the wire.
            return 1719;
        }
    }
}
