/*
 * Carries an attack on one building of another player's island: the target's charId, the island
 * and the building, sent as optional protobuf fields 1 to 3 under message id 609. Each field keeps
 * a nullable backing value, so a field never set is left out of the message while reading it still
 * gives "" or 0.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Attacks one building of another player's island.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSAttack")]
    public class CSAttack : MsgBase
    {
        /// <summary>
        /// Null means never set; any assigned value, even "" or 0, counts as set and is sent.
        /// </summary>
        private string _charId;
        private int? _islandId;
        private int? _buildingId;

        public CSAttack()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "charId", DataFormat = DataFormat.Default)]
        public string charId
        {
            get { return this._charId ?? ""; }
            set { this._charId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool charIdSpecified
        {
            get { return this._charId != null; }
            // Acts only when the flag differs from the current state. True on an unset field
            // stores its read value ("") so that it is then sent. False clears it back to null.
            set { if (value == (this._charId == null)) this._charId = value ? this.charId : (string)null; }
        }

        /// <summary>
        /// protobuf-net finds ShouldSerialize and Reset methods by name, so charId is written only
        /// while it is set.
        /// </summary>
        private bool ShouldSerializecharId() { return charIdSpecified; }

        private void ResetcharId() { charIdSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "islandId", DataFormat = DataFormat.TwosComplement)]
        public int islandId
        {
            get { return this._islandId ?? default(int); }
            set { this._islandId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool islandIdSpecified
        {
            get { return this._islandId != null; }
            set { if (value == (this._islandId == null)) this._islandId = value ? this.islandId : (int?)null; }
        }

        private bool ShouldSerializeislandId() { return islandIdSpecified; }

        private void ResetislandId() { islandIdSpecified = false; }

        [ProtoMember(3, IsRequired = false, Name = "buildingId", DataFormat = DataFormat.TwosComplement)]
        public int buildingId
        {
            get { return this._buildingId ?? default(int); }
            set { this._buildingId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool buildingIdSpecified
        {
            get { return this._buildingId != null; }
            set { if (value == (this._buildingId == null)) this._buildingId = value ? this.buildingId : (int?)null; }
        }

        private bool ShouldSerializebuildingId() { return buildingIdSpecified; }

        private void ResetbuildingId() { buildingIdSpecified = false; }

        public override int _msgid()
        {
            // The number the network layer sends with this request to tell it apart from others.
            return 609;
        }
    }
}
