/*
 * Request holding one optional thridUUID string, reported as message id 1504. Whether the string
 * is sent depends only on the backing field being non-null, which thridUUIDSpecified and
 * ShouldSerializethridUUID both check.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Takes the free energy one friend sent, or all of it when no id is set.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSReceiveFriendFreeEnergy")]
    public class CSReceiveFriendFreeEnergy : MsgBase
    {
        private string _thridUUID;

        public CSReceiveFriendFreeEnergy()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "thridUUID", DataFormat = DataFormat.Default)]
        public string thridUUID
        {
            // An unset value reads as "", which looks the same as an assigned empty string; only
            // thridUUIDSpecified tells them apart.
            get { return this._thridUUID ?? ""; }
            // Assigning null clears the value, the same as setting thridUUIDSpecified to false.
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
            return 1504;
        }
    }
}
