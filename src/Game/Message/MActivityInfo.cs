/*
 * Protobuf record of one activity with six optional fields: type and state as ints, isCanJoin as a
 * bool, and startTime, endTime and prizeTime as longs. It does not derive from MsgBase and reports
 * no message id. Each field keeps a nullable backing value; its getter falls back to 0 or false,
 * its Specified flag reports and toggles whether a value is held, and protobuf-net calls its
 * ShouldSerialize method so only assigned fields are written.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// One running activity: its type, state and the times it starts, pays out and ends.
    /// </summary>
    [Serializable, ProtoContract(Name = "MActivityInfo")]
    public class MActivityInfo
    {
        /// <summary>
        /// All six start null, so a fresh instance serializes to nothing.
        /// </summary>
        private int? _type;
        private int? _state;
        private bool? _isCanJoin;
        private long? _startTime;
        private long? _endTime;
        private long? _prizeTime;

        public MActivityInfo()
        {
        }

        /// <summary>
        /// Activity type, as ActivityManager numbers them.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type ?? default(int); }
            set { _type = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool typeSpecified
        {
            get { return _type != null; }
            set { if (value == (_type == null)) _type = value ? type : (int?)null; }
        }

        private bool ShouldSerializetype() { return typeSpecified; }

        private void Resettype() { typeSpecified = false; }

        /// <summary>
        /// 0 while the activity is off.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
            // Unset reads as 0, which the doc comment treats as off, so a message without field 2
            // looks like an activity that is off; check stateSpecified when the difference
            // matters.
            get { return _state ?? default(int); }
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

        /// <summary>
        /// Whether the player may take part.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "isCanJoin", DataFormat = DataFormat.Default)]
        public bool isCanJoin
        {
            // Unset reads as false, the same as an explicit false; only isCanJoinSpecified tells
            // them apart.
            get { return _isCanJoin ?? default(bool); }
            set { _isCanJoin = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool isCanJoinSpecified
        {
            get { return _isCanJoin != null; }
            // True on an unset field stores false, which is then sent as an explicit false.
            set { if (value == (_isCanJoin == null)) _isCanJoin = value ? isCanJoin : (bool?)null; }
        }

        private bool ShouldSerializeisCanJoin() { return isCanJoinSpecified; }

        private void ResetisCanJoin() { isCanJoinSpecified = false; }

        /// <summary>
        /// Start, in server milliseconds.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "startTime", DataFormat = DataFormat.TwosComplement)]
        public long startTime
        {
            // Reads 0 when field 4 was not sent, so any comparison with another time should first
            // check startTimeSpecified.
            get { return _startTime ?? default(long); }
            set { _startTime = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool startTimeSpecified
        {
            get { return _startTime != null; }
            set { if (value == (_startTime == null)) _startTime = value ? startTime : (long?)null; }
        }

        private bool ShouldSerializestartTime() { return startTimeSpecified; }

        private void ResetstartTime() { startTimeSpecified = false; }

        /// <summary>
        /// End, in server milliseconds.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = "endTime", DataFormat = DataFormat.TwosComplement)]
        public long endTime
        {
            // Unset reads 0, so an end before the start can come from a missing field rather than
            // real data.
            get { return _endTime ?? default(long); }
            set { _endTime = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool endTimeSpecified
        {
            get { return _endTime != null; }
            set { if (value == (_endTime == null)) _endTime = value ? endTime : (long?)null; }
        }

        private bool ShouldSerializeendTime() { return endTimeSpecified; }

        private void ResetendTime() { endTimeSpecified = false; }

        /// <summary>
        /// When the prizes are given, in server milliseconds.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = "prizeTime", DataFormat = DataFormat.TwosComplement)]
        public long prizeTime
        {
            // Same fallback: 0 until field 6 arrives.
            get { return _prizeTime ?? default(long); }
            set { _prizeTime = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool prizeTimeSpecified
        {
            get { return _prizeTime != null; }
            // As with the other flags, true on an unset field stores 0 and marks it for sending;
            // false clears it.
            set { if (value == (_prizeTime == null)) _prizeTime = value ? prizeTime : (long?)null; }
        }

        private bool ShouldSerializeprizeTime() { return prizeTimeSpecified; }

        private void ResetprizeTime() { prizeTimeSpecified = false; }
    }
}
