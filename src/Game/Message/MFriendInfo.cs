/*
 * Holds one friend entry as a protobuf message of four optional fields: two strings, a bool and an
 * int. Each uses a nullable backing value and a property with a "", false or 0 fallback. Each also
 * has a Specified flag with private ShouldSerialize and Reset methods, so unset fields are skipped
 * on write.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// A platform friend: id on the platform, name, VIP and the state of the free energy between us.
    /// </summary>
    [Serializable, ProtoContract(Name = "MFriendInfo")]
    public class MFriendInfo
    {
        private string _thridUUID;
        private string _name;
        private bool? _vip;
        private int? _state;

        public MFriendInfo()
        {
        }

        /// <summary>
        /// Id on the platform; "-1" marks a local invite slot.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "thridUUID", DataFormat = DataFormat.Default)]
        public string thridUUID
        {
            // Reads "" while unset, so a comparison with "-1" fails both for a real id and for a
            // missing one.
            get { return this._thridUUID ?? ""; }
            set { this._thridUUID = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool thridUUIDSpecified
        {
            get { return this._thridUUID != null; }
            // Turning the flag on while unset stores "", which then is written as an empty id
            // rather than omitted.
            set { if (value == (this._thridUUID == null)) this._thridUUID = value ? this.thridUUID : (string)null; }
        }

        private bool ShouldSerializethridUUID() { return thridUUIDSpecified; }

        private void ResetthridUUID() { thridUUIDSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
        public string name
        {
            // Reads "" while unset; assigning null through this setter clears the name and drops
            // tag 2.
            get { return this._name ?? ""; }
            set { this._name = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool nameSpecified
        {
            get { return this._name != null; }
            set { if (value == (this._name == null)) this._name = value ? this.name : (string)null; }
        }

        private bool ShouldSerializename() { return nameSpecified; }

        private void Resetname() { nameSpecified = false; }

        [ProtoMember(3, IsRequired = false, Name = "vip", DataFormat = DataFormat.Default)]
        public bool vip
        {
            // Reads false while unset; vipSpecified tells an absent flag from a received false.
            get { return this._vip ?? default(bool); }
            set { this._vip = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool vipSpecified
        {
            get { return this._vip != null; }
            set { if (value == (this._vip == null)) this._vip = value ? this.vip : (bool?)null; }
        }

        private bool ShouldSerializevip() { return vipSpecified; }

        private void Resetvip() { vipSpecified = false; }

        /// <summary>
        /// 1 energy to take, 2 energy may be sent, 3 done for today.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
            // Reads 0 while unset, a value outside the coded 1 to 3 range. stateSpecified shows
            // whether a code was received at all.
            get { return this._state ?? default(int); }
            set { this._state = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool stateSpecified
        {
            get { return this._state != null; }
            // Turning the flag on while unset stores 0, and turning it off discards any held code;
            // a repeat of the current state does nothing.
            set { if (value == (this._state == null)) this._state = value ? this.state : (int?)null; }
        }

        private bool ShouldSerializestate() { return stateSpecified; }

        private void Resetstate() { stateSpecified = false; }
    }
}
