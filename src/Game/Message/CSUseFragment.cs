/*
 * Request holding one optional fragmentId, reported as message id 1718. Assigning fragmentId, even
 * to 0, marks field 1 for sending; fragmentIdSpecified and ShouldSerializefragmentId both report
 * that state from the nullable field.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Places a fragment in the puzzle; the reply is SCUseFragment.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSUseFragment")]
    public class CSUseFragment : MsgBase
    {
        private int? _fragmentId;

        public CSUseFragment()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "fragmentId", DataFormat = DataFormat.TwosComplement)]
        public int fragmentId
        {
            // Falls back to 0 while unset.
            get { return _fragmentId ?? default(int); }
            set { _fragmentId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool fragmentIdSpecified
        {
            get { return _fragmentId != null; }
            // Example: true on a fresh request stores 0; false afterwards sets it back to null.
            set { if (value == (_fragmentId == null)) _fragmentId = value ? fragmentId : (int?)null; }
        }

        private bool ShouldSerializefragmentId() { return fragmentIdSpecified; }

        private void ResetfragmentId() { fragmentIdSpecified = false; }

        public override int _msgid()
        {
            return 1718;
        }
    }
}
