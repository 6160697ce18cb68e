/*
 * Carries the short card of another player as nine optional protobuf-net fields. Strings read as
 * an empty string when absent, numbers read as 0 and flags read as false, so display code never
 * sees null. Each field still keeps its presence in a nullable backing slot. Its Specified
 * property reports and toggles that presence, and the ShouldSerialize and Reset methods expose it
 * to serializers. An object is therefore written with only the fields that were assigned or
 * decoded. Other messages embed this type as a nested reference, and it keeps the same tag
 * numbering wherever it appears.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Short card of another player shown on the wheel: name, icon, flag, stars, VIP and the gold a steal would take.
    /// </summary>
    [Serializable, ProtoContract(Name = "MWheelSimpleInfo")]
    public class MWheelSimpleInfo
    {
        /// <summary>
        /// Null in any of these slots records that the field was not sent.
        /// </summary>
        private string _name;
        private int? _star;
        private int? _icon;
        private int? _flag;
        private bool? _isCanGetWantedBonus;
        private string _channelUserId;
        private bool? _isVip;
        private int? _stealGetMoney;
        private int? _petId;

        public MWheelSimpleInfo()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
        public string name
        {
            // An absent name returns ""; assigning null makes it absent again.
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

        [ProtoMember(2, IsRequired = false, Name = "star", DataFormat = DataFormat.TwosComplement)]
        public int star
        {
            // An absent star reads as 0, the same as an explicit 0.
            get { return this._star ?? default(int); }
            set { this._star = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool starSpecified
        {
            get { return this._star != null; }
            set { if (value == (this._star == null)) this._star = value ? this.star : (int?)null; }
        }

        private bool ShouldSerializestar() { return starSpecified; }

        private void Resetstar() { starSpecified = false; }

        [ProtoMember(3, IsRequired = false, Name = "icon", DataFormat = DataFormat.TwosComplement)]
        public int icon
        {
            // An absent icon reads as 0, so iconSpecified tells a missing icon from icon 0.
            get { return this._icon ?? default(int); }
            set { this._icon = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool iconSpecified
        {
            get { return this._icon != null; }
            set { if (value == (this._icon == null)) this._icon = value ? this.icon : (int?)null; }
        }

        private bool ShouldSerializeicon() { return iconSpecified; }

        private void Reseticon() { iconSpecified = false; }

        [ProtoMember(4, IsRequired = false, Name = "flag", DataFormat = DataFormat.TwosComplement)]
        public int flag
        {
            // An absent flag reads as 0.
            get { return this._flag ?? default(int); }
            set { this._flag = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool flagSpecified
        {
            get { return this._flag != null; }
            set { if (value == (this._flag == null)) this._flag = value ? this.flag : (int?)null; }
        }

        private bool ShouldSerializeflag() { return flagSpecified; }

        private void Resetflag() { flagSpecified = false; }

        [ProtoMember(5, IsRequired = false, Name = "isCanGetWantedBonus", DataFormat = DataFormat.Default)]
        public bool isCanGetWantedBonus
        {
            // Reads false both when false was sent and when nothing was sent.
            get { return this._isCanGetWantedBonus ?? default(bool); }
            set { this._isCanGetWantedBonus = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool isCanGetWantedBonusSpecified
        {
            get { return this._isCanGetWantedBonus != null; }
            set { if (value == (this._isCanGetWantedBonus == null)) this._isCanGetWantedBonus = value ? this.isCanGetWantedBonus : (bool?)null; }
        }

        private bool ShouldSerializeisCanGetWantedBonus() { return isCanGetWantedBonusSpecified; }

        private void ResetisCanGetWantedBonus() { isCanGetWantedBonusSpecified = false; }

        [ProtoMember(6, IsRequired = false, Name = "channelUserId", DataFormat = DataFormat.Default)]
        public string channelUserId
        {
            // An absent channelUserId returns "", so an empty result does not prove that a value
            // was sent.
            get { return this._channelUserId ?? ""; }
            set { this._channelUserId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool channelUserIdSpecified
        {
            get { return this._channelUserId != null; }
            set { if (value == (this._channelUserId == null)) this._channelUserId = value ? this.channelUserId : (string)null; }
        }

        private bool ShouldSerializechannelUserId() { return channelUserIdSpecified; }

        private void ResetchannelUserId() { channelUserIdSpecified = false; }

        [ProtoMember(7, IsRequired = false, Name = "isVip", DataFormat = DataFormat.Default)]
        public bool isVip
        {
            // An absent isVip reads as false.
            get { return this._isVip ?? default(bool); }
            set { this._isVip = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool isVipSpecified
        {
            get { return this._isVip != null; }
            set { if (value == (this._isVip == null)) this._isVip = value ? this.isVip : (bool?)null; }
        }

        private bool ShouldSerializeisVip() { return isVipSpecified; }

        private void ResetisVip() { isVipSpecified = false; }

        [ProtoMember(8, IsRequired = false, Name = "stealGetMoney", DataFormat = DataFormat.TwosComplement)]
        public int stealGetMoney
        {
            // A stored int, so an absent value reads as 0 and amounts above int.MaxValue cannot be
            // carried.
            get { return this._stealGetMoney ?? default(int); }
            set { this._stealGetMoney = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool stealGetMoneySpecified
        {
            get { return this._stealGetMoney != null; }
            set { if (value == (this._stealGetMoney == null)) this._stealGetMoney = value ? this.stealGetMoney : (int?)null; }
        }

        private bool ShouldSerializestealGetMoney() { return stealGetMoneySpecified; }

        private void ResetstealGetMoney() { stealGetMoneySpecified = false; }

        [ProtoMember(9, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        public int petId
        {
            // An absent petId reads as 0; petIdSpecified shows whether a pet id was actually sent.
            get { return this._petId ?? default(int); }
            set { this._petId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool petIdSpecified
        {
            get { return this._petId != null; }
            // Setting true on an absent petId stores an explicit 0 that will be written; setting
            // false clears it to null.
            set { if (value == (this._petId == null)) this._petId = value ? this.petId : (int?)null; }
        }

        /// <summary>
        /// Keeps an unsent petId off the wire instead of writing a default 0.
        /// </summary>
        private bool ShouldSerializepetId() { return petIdSpecified; }

        private void ResetpetId() { petIdSpecified = false; }
    }
}
