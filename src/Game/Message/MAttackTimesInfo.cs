/*
 * Protobuf record of one ranking row with eight optional fields: rank, rankChanged, attackTimes,
 * icon and flag as ints, name and channelUserId as strings, and isVip as a bool. It does not
 * derive from MsgBase and reports no message id. Every field follows one pattern: a nullable
 * backing value, a getter that falls back to 0, "" or false, a Specified flag that reports and
 * toggles whether a value is held, and a ShouldSerialize method through which protobuf-net writes
 * only assigned fields.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// One player's line in the fire king ranking: who, rank, rank change and attack count.
    /// </summary>
    [Serializable, ProtoContract(Name = "MAttackTimesInfo")]
    public class MAttackTimesInfo
    {
        /// <summary>
        /// All eight start null, so a fresh row serializes to nothing.
        /// </summary>
        private int? _rank;
        private int? _rankChanged;
        private int? _attackTimes;
        private string _name;
        private int? _icon;
        private string _channelUserId;
        private bool? _isVip;
        private int? _flag;

        public MAttackTimesInfo()
        {
        }

        /// <summary>
        /// Place in the ranking; 0 or less when unranked.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "rank", DataFormat = DataFormat.TwosComplement)]
        public int rank
        {
            // Unset reads as 0, which the doc comment counts as unranked, so a row without field 1
            // shows as unranked.
            get { return _rank ?? default(int); }
            set { _rank = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool rankSpecified
        {
            get { return _rank != null; }
            // Only acts on a change: true on an unset rank stores 0, false clears it, and a
            // matching request is ignored.
            set { if (value == (_rank == null)) _rank = value ? rank : (int?)null; }
        }

        private bool ShouldSerializerank() { return rankSpecified; }

        private void Resetrank() { rankSpecified = false; }

        /// <summary>
        /// Places gained or lost since the last ranking.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "rankChanged", DataFormat = DataFormat.TwosComplement)]
        public int rankChanged
        {
            // Signed, so both gains and losses fit; a negative value takes ten bytes under
            // TwosComplement varint encoding.
            get { return _rankChanged ?? default(int); }
            set { _rankChanged = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool rankChangedSpecified
        {
            get { return _rankChanged != null; }
            set { if (value == (_rankChanged == null)) _rankChanged = value ? rankChanged : (int?)null; }
        }

        private bool ShouldSerializerankChanged() { return rankChangedSpecified; }

        private void ResetrankChanged() { rankChangedSpecified = false; }

        [ProtoMember(3, IsRequired = false, Name = "attackTimes", DataFormat = DataFormat.TwosComplement)]
        public int attackTimes
        {
            // Unset reads 0, the same as a player with no attacks; attackTimesSpecified tells them
            // apart.
            get { return _attackTimes ?? default(int); }
            set { _attackTimes = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool attackTimesSpecified
        {
            get { return _attackTimes != null; }
            set { if (value == (_attackTimes == null)) _attackTimes = value ? attackTimes : (int?)null; }
        }

        private bool ShouldSerializeattackTimes() { return attackTimesSpecified; }

        private void ResetattackTimes() { attackTimesSpecified = false; }

        [ProtoMember(4, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
        public string name
        {
            // Unset reads as an empty string, so display code gets "" rather than null.
            get { return _name ?? ""; }
            set { _name = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool nameSpecified
        {
            get { return _name != null; }
            // True on an unset name stores the empty string and sends it; false sets it back to
            // null.
            set { if (value == (_name == null)) _name = value ? name : (string)null; }
        }

        private bool ShouldSerializename() { return nameSpecified; }

        private void Resetname() { nameSpecified = false; }

        [ProtoMember(5, IsRequired = false, Name = "icon", DataFormat = DataFormat.TwosComplement)]
        public int icon
        {
            // Falls back to 0 while unset.
            get { return _icon ?? default(int); }
            set { _icon = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool iconSpecified
        {
            get { return _icon != null; }
            set { if (value == (_icon == null)) _icon = value ? icon : (int?)null; }
        }

        private bool ShouldSerializeicon() { return iconSpecified; }

        private void Reseticon() { iconSpecified = false; }

        [ProtoMember(6, IsRequired = false, Name = "channelUserId", DataFormat = DataFormat.Default)]
        public string channelUserId
        {
            // Same empty-string fallback as name; channelUserIdSpecified shows whether one
            // arrived.
            get { return _channelUserId ?? ""; }
            set { _channelUserId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool channelUserIdSpecified
        {
            get { return _channelUserId != null; }
            set { if (value == (_channelUserId == null)) _channelUserId = value ? channelUserId : (string)null; }
        }

        private bool ShouldSerializechannelUserId() { return channelUserIdSpecified; }

        private void ResetchannelUserId() { channelUserIdSpecified = false; }

        [ProtoMember(7, IsRequired = false, Name = "isVip", DataFormat = DataFormat.Default)]
        public bool isVip
        {
            // Unset reads as false, the same as an explicit false.
            get { return _isVip ?? default(bool); }
            set { _isVip = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool isVipSpecified
        {
            get { return _isVip != null; }
            // True on an unset isVip stores false and sends it as an explicit false.
            set { if (value == (_isVip == null)) _isVip = value ? isVip : (bool?)null; }
        }

        private bool ShouldSerializeisVip() { return isVipSpecified; }

        private void ResetisVip() { isVipSpecified = false; }

        /// <summary>
        /// Country flag id.
        /// </summary>
        [ProtoMember(8, IsRequired = false, Name = "flag", DataFormat = DataFormat.TwosComplement)]
        public int flag
        {
            // 0 when unset; flagSpecified shows whether field 8 arrived.
            get { return _flag ?? default(int); }
            set { _flag = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool flagSpecified
        {
            get { return _flag != null; }
            set { if (value == (_flag == null)) _flag = value ? flag : (int?)null; }
        }

        private bool ShouldSerializeflag() { return flagSpecified; }

        /// <summary>
        /// Clears flag so it is no longer written.
        /// </summary>
        private void Resetflag() { flagSpecified = false; }
    }
}
