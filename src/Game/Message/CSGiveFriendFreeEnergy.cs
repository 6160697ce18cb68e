/*
 * Holds one optional string, thridUUID, written as protobuf field 1 only while the backing field
 * is non-null. Otherwise the message is left empty.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Sends free energy to one friend, or to every friend who may get it when no id is set.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSGiveFriendFreeEnergy")]
    public class CSGiveFriendFreeEnergy : MsgBase
    {
        private string _thridUUID;

        public CSGiveFriendFreeEnergy()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "thridUUID", DataFormat = DataFormat.Default)]
        public string thridUUID
        {
            // An unset id and an assigned empty string both read as "", but only the assigned one
            // is sent. To leave the id out, keep it null or set thridUUIDSpecified to false.
            get { return this._thridUUID ?? ""; }
            set { this._thridUUID = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool thridUUIDSpecified
        {
            get { return this._thridUUID != null; }
            set { if (value == (this._thridUUID == null)) this._thridUUID = value ? this.thridUUID : (string)null; }
        }

        private bool ShouldSerializethridUUID() { return thridUUIDSpecified; }

        private void ResetthridUUID() { thridUUIDSpecified = false; }

        public override int _msgid()
        {
            return 1503;
        }
    }
}
