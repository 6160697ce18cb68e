/*
 * Sends two independent optional fields: a friend's channelUserId string as field 1 and an int
 * fragmentId as field 2. Each has its own nullable backing field, Specified flag and
 * ShouldSerialize method, so either can be sent alone, or both together.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Gives a fragment to a friend; the reply is SCGiveFragment.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSGiveFragment")]
    public class CSGiveFragment : MsgBase
    {
        private string _channelUserId;
        /// <summary>
        /// Nullable so that a fragment 0 set on purpose can be told apart from no fragment at all
        /// when serializing.
        /// </summary>
        private int? _fragmentId;

        public CSGiveFragment()
        {
        }

        /// <summary>
        /// The friend's platform user id.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "channelUserId", DataFormat = DataFormat.Default)]
        public string channelUserId
        {
            get { return _channelUserId ?? ""; }
            set { _channelUserId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool channelUserIdSpecified
        {
            get { return _channelUserId != null; }
            set { if (value == (_channelUserId == null)) _channelUserId = value ? channelUserId : (string)null; }
        }

        /// <summary>
        /// protobuf-net calls this by name while writing. If it returns false, field 1 is skipped
        /// entirely rather than sent as an empty string.
        /// </summary>
        private bool ShouldSerializechannelUserId() { return channelUserIdSpecified; }

        private void ResetchannelUserId() { channelUserIdSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "fragmentId", DataFormat = DataFormat.TwosComplement)]
        public int fragmentId
        {
            get { return _fragmentId ?? default(int); }
            set { _fragmentId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool fragmentIdSpecified
        {
            get { return _fragmentId != null; }
            // Example: with fragmentId never set, assigning true stores 0, and field 2 is then
            // written with the value 0.
            set { if (value == (_fragmentId == null)) _fragmentId = value ? fragmentId : (int?)null; }
        }

        private bool ShouldSerializefragmentId() { return fragmentIdSpecified; }

        private void ResetfragmentId() { fragmentIdSpecified = false; }

        public override int _msgid()
        {
            return 1722;
        }
    }
}
