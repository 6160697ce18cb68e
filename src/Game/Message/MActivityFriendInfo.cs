/*
 * Protobuf record of four optional fields: bonusId, state and icon as ints, channelUserId as a
 * string. It does not derive from MsgBase and reports no message id. Every field follows one
 * pattern: a nullable backing field, a getter that falls back to 0 or "" when unset, a Specified
 * flag that reports and toggles assignment, and a ShouldSerialize method through which
 * protobuf-net leaves unassigned fields out.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// One invite reward slot: its bonus id, its state and the invited friend.
    /// </summary>
    [Serializable, ProtoContract(Name = "MActivityFriendInfo")]
    public class MActivityFriendInfo
    {
        /// <summary>
        /// All four start null, so a new instance writes nothing.
        /// </summary>
        private int? _bonusId;
        private int? _state;
        private int? _icon;
        private string _channelUserId;

        public MActivityFriendInfo()
        {
        }

        /// <summary>
        /// Reward slot id, counted from 1.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "bonusId", DataFormat = DataFormat.TwosComplement)]
        public int bonusId
        {
            get { return _bonusId ?? default(int); }
            set { _bonusId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool bonusIdSpecified
        {
            get { return _bonusId != null; }
            set { if (value == (_bonusId == null)) _bonusId = value ? bonusId : (int?)null; }
        }

        private bool ShouldSerializebonusId() { return bonusIdSpecified; }

        private void ResetbonusId() { bonusIdSpecified = false; }

        /// <summary>
        /// -1 locked, 1 claimable, 2 claimed.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
            // An unset state reads as 0, which is none of the listed values; use stateSpecified to
            // tell it from a real state.
            get { return _state ?? default(int); }
            // -1 is negative, so under TwosComplement varint encoding it takes ten bytes on the
            // wire.
            set { _state = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool stateSpecified
        {
            get { return _state != null; }
            set { if (value == (_state == null)) _state = value ? state : (int?)null; }
        }

        private bool ShouldSerializestate() { return stateSpecified; }

        private void Resetstate() { stateSpecified = false; }

        [ProtoMember(3, IsRequired = false, Name = "icon", DataFormat = DataFormat.TwosComplement)]
        public int icon
        {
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

        [ProtoMember(4, IsRequired = false, Name = "channelUserId", DataFormat = DataFormat.Default)]
        public string channelUserId
        {
            // Unset reads as an empty string, the same as an assigned one; channelUserIdSpecified
            // tells them apart.
            get { return _channelUserId ?? ""; }
            set { _channelUserId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool channelUserIdSpecified
        {
            get { return _channelUserId != null; }
            // True on an unset id stores the empty string so it is sent; false sets it back to
            // null.
            set { if (value == (_channelUserId == null)) _channelUserId = value ? channelUserId : (string)null; }
        }

        private bool ShouldSerializechannelUserId() { return channelUserIdSpecified; }

        private void ResetchannelUserId() { channelUserIdSpecified = false; }
    }
}
