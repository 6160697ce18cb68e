/*
 * Carries one optional pet id for protobuf-net. Field 1 is written only while the nullable backing
 * field holds a value, so an unset id and an id of 0 differ on the wire even though both read as
 * 0.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Chooses which pet follows the player; the reply is SCChangePet.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSChangePet")]
    public class CSChangePet : MsgBase
    {
        private int? _id;

        public CSChangePet()
        {
        }

        /// <summary>
        /// Id of the pet to choose.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return _id ?? default(int); }
            set { _id = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool idSpecified
        {
            get { return _id != null; }
            // Acts only when the requested state differs from the current one. True on an unset id
            // stores 0, and false clears it to null so nothing is sent.
            set { if (value == (_id == null)) _id = value ? id : (int?)null; }
        }

        private bool ShouldSerializeid() { return idSpecified; }

        private void Resetid() { idSpecified = false; }

        public override int _msgid()
        {
            return 1313;
        }
    }
}
