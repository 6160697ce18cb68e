/*
 * Request holding one optional petId, reported as message id 1307. The nullable field is the only
 * state; petIdSpecified and ShouldSerializepetId report whether it holds a value, so protobuf-net
 * skips field 1 until petId is assigned.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Gives love to a pet for experience; the reply is SCUseLove.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSUseLove")]
    public class CSUseLove : MsgBase
    {
        private int? _petId;

        public CSUseLove()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        public int petId
        {
            get { return _petId ?? default(int); }
            set { _petId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool petIdSpecified
        {
            get { return _petId != null; }
            // Only acts on a change: true on an unset petId stores 0, false clears it.
            set { if (value == (_petId == null)) _petId = value ? petId : (int?)null; }
        }

        private bool ShouldSerializepetId() { return petIdSpecified; }

        private void ResetpetId() { petIdSpecified = false; }

        public override int _msgid()
        {
            return 1307;
        }
    }
}
