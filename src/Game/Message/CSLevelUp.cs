/*
 * Carries one optional pet id as protobuf field 1. A nullable backing field tracks it, so only an
 * assigned id is written.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks to level a pet up; the reply is SCLevelUp.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSLevelUp")]
    public class CSLevelUp : MsgBase
    {
        private int? _id;

        public CSLevelUp()
        {
        }

        /// <summary>
        /// Id of the pet.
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
            // A fresh instance reads id 0 with idSpecified false. Setting idSpecified to true
            // stores that 0, so field 1 is then sent.
            set { if (value == (_id == null)) _id = value ? id : (int?)null; }
        }

        private bool ShouldSerializeid() { return idSpecified; }

        private void Resetid() { idSpecified = false; }

        public override int _msgid()
        {
            return 1311;
        }
    }
}
