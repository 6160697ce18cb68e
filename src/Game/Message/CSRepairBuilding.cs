/*
 * Request holding two optional ints, id in field 1 and type in field 2, reported as message id
 * 405. Each has its own nullable backing field and Specified flag, so either can be sent without
 * the other; protobuf-net calls ShouldSerializeid and ShouldSerializetype to leave out any field
 * never assigned.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Repairs one damaged building of an island.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSRepairBuilding")]
    public class CSRepairBuilding : MsgBase
    {
        /// <summary>
        /// Independent of _type: setting id does not mark type as set.
        /// </summary>
        private int? _id;
        private int? _type;

        public CSRepairBuilding()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            get { return this._id ?? default(int); }
            set { this._id = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool idSpecified
        {
            get { return this._id != null; }
            // True on an unset id stores 0; false clears it.
            set { if (value == (this._id == null)) this._id = value ? this.id : (int?)null; }
        }

        private bool ShouldSerializeid() { return idSpecified; }

        private void Resetid() { idSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type ?? default(int); }
            set { this._type = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool typeSpecified
        {
            get { return this._type != null; }
            // Same rule as idSpecified, applied to type alone.
            set { if (value == (this._type == null)) this._type = value ? this.type : (int?)null; }
        }

        private bool ShouldSerializetype() { return typeSpecified; }

        private void Resettype() { typeSpecified = false; }

        public override int _msgid()
        {
            return 405;
        }
    }
}
