/*
 * Holds an island id and its buildings as a protobuf message. The id follows the optional-field
 * scheme with a Specified flag, while the buildings form a repeated field of MBuilding messages.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// An island with its buildings.
    /// </summary>
    [Serializable, ProtoContract(Name = "MIsland")]
    public class MIsland
    {
        private int? _id;
        /// <summary>
        /// Created once and never replaced. The property has no setter, so readers never get null,
        /// and deserializing adds entries to this list.
        /// </summary>
        private readonly List<MBuilding> _buildings = new List<MBuilding>();

        public MIsland()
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
            set { if (value == (this._id == null)) this._id = value ? this.id : (int?)null; }
        }

        private bool ShouldSerializeid() { return idSpecified; }

        private void Resetid() { idSpecified = false; }

        [ProtoMember(2, Name = "buildings", DataFormat = DataFormat.Default)]
        public List<MBuilding> buildings
        {
            // The list itself is returned, so callers add or remove buildings in place; an empty
            // list writes nothing for tag 2.
            get { return this._buildings; }
        }
    }
}
