/*
 * Describes one enemy-list entry as a protobuf message with thirteen optional fields: four
 * strings, five ints, one long and three bools. Each field stores a nullable backing value and
 * exposes it through a property that falls back to "", 0 or false. Each also has a Specified flag
 * and private ShouldSerialize and Reset methods, so only set fields are written and read back as
 * set. Apart from that presence scheme and the tag numbers, the class holds no behaviour.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// A player in the revenge or enemy list.
    /// </summary>
    [Serializable, ProtoContract(Name = "MEnemyInfo")]
    public class MEnemyInfo
    {
        /// <summary>
        /// Null marks an unset string. Assigning null through enemyId clears it, while assigning ""
        /// keeps it set.
        /// </summary>
        private string _enemyId;
        private string _name;
        private int? _star;
        private int? _icon;
        private int? _flag;
        /// <summary>
        /// Nullable bools give three states: unset, false and true. The property folds unset into
        /// false, so isWantedSpecified is the only way to tell an entry that says false from one
        /// that said nothing.
        /// </summary>
        private bool? _isWanted;
        private string _channelUserId;
        private int? _attackTimes;
        private bool? _isVip;
        private long? _lastAttackTime;
        private bool? _isEmpty;
        private int? _stealMoney;
        private string _wantedBy;

        public MEnemyInfo()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "enemyId", DataFormat = DataFormat.Default)]
        public string enemyId
        {
            // Returns "" while unset, so an empty enemyId may mean either an absent id or a
            // received empty string; enemyIdSpecified separates the two.
            get { return this._enemyId ?? ""; }
            set { this._enemyId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool enemyIdSpecified
        {
            get { return this._enemyId != null; }
            // Turning the flag on while unset stores ""; turning it off clears any id to null.
            // Setting it to its current state changes nothing.
            set { if (value == (this._enemyId == null)) this._enemyId = value ? this.enemyId : (string)null; }
        }

        /// <summary>
        /// protobuf-net finds this method by name and skips tag 1 when it returns false.
        /// </summary>
        private bool ShouldSerializeenemyId() { return enemyIdSpecified; }

        private void ResetenemyId() { enemyIdSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
        public string name
        {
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

        [ProtoMember(3, IsRequired = false, Name = "star", DataFormat = DataFormat.TwosComplement)]
        public int star
        {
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

        [ProtoMember(4, IsRequired = false, Name = "icon", DataFormat = DataFormat.TwosComplement)]
        public int icon
        {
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

        [ProtoMember(5, IsRequired = false, Name = "flag", DataFormat = DataFormat.TwosComplement)]
        public int flag
        {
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

        [ProtoMember(6, IsRequired = false, Name = "isWanted", DataFormat = DataFormat.Default)]
        public bool isWanted
        {
            // Reads false while unset. Any assignment, including false, makes the field set and
            // written with tag 6.
            get { return this._isWanted ?? default(bool); }
            set { this._isWanted = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool isWantedSpecified
        {
            get { return this._isWanted != null; }
            // Example: with _isWanted null, setting isWantedSpecified to true stores false. With
            // _isWanted true, setting it to false clears the value to null rather than to false.
            set { if (value == (this._isWanted == null)) this._isWanted = value ? this.isWanted : (bool?)null; }
        }

        private bool ShouldSerializeisWanted() { return isWantedSpecified; }

        private void ResetisWanted() { isWantedSpecified = false; }

        [ProtoMember(7, IsRequired = false, Name = "channelUserId", DataFormat = DataFormat.Default)]
        public string channelUserId
        {
            // Falls back to "" while unset, like the other strings here.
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

        [ProtoMember(8, IsRequired = false, Name = "attackTimes", DataFormat = DataFormat.TwosComplement)]
        public int attackTimes
        {
            // Reads 0 while unset; attackTimesSpecified shows whether a count was received at all.
            get { return this._attackTimes ?? default(int); }
            set { this._attackTimes = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool attackTimesSpecified
        {
            get { return this._attackTimes != null; }
            set { if (value == (this._attackTimes == null)) this._attackTimes = value ? this.attackTimes : (int?)null; }
        }

        /// <summary>
        /// ShouldSerialize and Reset are private; serializers find them by name through reflection.
        /// Renaming the property without renaming them breaks presence handling.
        /// </summary>
        private bool ShouldSerializeattackTimes() { return attackTimesSpecified; }

        private void ResetattackTimes() { attackTimesSpecified = false; }

        [ProtoMember(9, IsRequired = false, Name = "isVip", DataFormat = DataFormat.Default)]
        public bool isVip
        {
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

        [ProtoMember(10, IsRequired = false, Name = "lastAttackTime", DataFormat = DataFormat.TwosComplement)]
        public long lastAttackTime
        {
            // Nullable long behind a long property. It reads 0L while unset, so check
            // lastAttackTimeSpecified before using it as a time.
            get { return this._lastAttackTime ?? default(long); }
            set { this._lastAttackTime = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool lastAttackTimeSpecified
        {
            get { return this._lastAttackTime != null; }
            set { if (value == (this._lastAttackTime == null)) this._lastAttackTime = value ? this.lastAttackTime : (long?)null; }
        }

        private bool ShouldSerializelastAttackTime() { return lastAttackTimeSpecified; }

        private void ResetlastAttackTime() { lastAttackTimeSpecified = false; }

        /// <summary>
        /// isEmpty is a data field sent with tag 11, not a test of whether the object is blank. An
        /// entry with no fields set still reads isEmpty as false.
        /// </summary>
        [ProtoMember(11, IsRequired = false, Name = "isEmpty", DataFormat = DataFormat.Default)]
        public bool isEmpty
        {
            get { return this._isEmpty ?? default(bool); }
            set { this._isEmpty = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool isEmptySpecified
        {
            get { return this._isEmpty != null; }
            set { if (value == (this._isEmpty == null)) this._isEmpty = value ? this.isEmpty : (bool?)null; }
        }

        private bool ShouldSerializeisEmpty() { return isEmptySpecified; }

        private void ResetisEmpty() { isEmptySpecified = false; }

        [ProtoMember(12, IsRequired = false, Name = "stealMoney", DataFormat = DataFormat.TwosComplement)]
        public int stealMoney
        {
            // Reads 0 while unset; since 0 is also a valid amount, stealMoneySpecified is needed
            // to tell the two apart.
            get { return this._stealMoney ?? default(int); }
            set { this._stealMoney = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool stealMoneySpecified
        {
            get { return this._stealMoney != null; }
            set { if (value == (this._stealMoney == null)) this._stealMoney = value ? this.stealMoney : (int?)null; }
        }

        private bool ShouldSerializestealMoney() { return stealMoneySpecified; }

        private void ResetstealMoney() { stealMoneySpecified = false; }

        /// <summary>
        /// Tag numbers, not property names, identify fields on the wire, so changing 13 would make
        /// peers misread or skip this value.
        /// </summary>
        [ProtoMember(13, IsRequired = false, Name = "wantedBy", DataFormat = DataFormat.Default)]
        public string wantedBy
        {
            // Reads "" while unset. Assigning null clears the field, and assigning "" keeps it set
            // and written.
            get { return this._wantedBy ?? ""; }
            set { this._wantedBy = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool wantedBySpecified
        {
            get { return this._wantedBy != null; }
            set { if (value == (this._wantedBy == null)) this._wantedBy = value ? this.wantedBy : (string)null; }
        }

        private bool ShouldSerializewantedBy() { return wantedBySpecified; }

        private void ResetwantedBy() { wantedBySpecified = false; }
    }
}
