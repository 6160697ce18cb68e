/*
 * Reports a pet change through four optional fields: a success flag, the chosen pet's id, its
 * state and its skill time left. Each sits in a nullable backing field, so its getter returns
 * false or 0 when the server left it out, and the matching Specified property reports whether it
 * came. An unsent id and a sent 0 both read as 0 here.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Result of choosing a pet: the chosen pet, its state and skill time.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCChangePet")]
    public class SCChangePet : MsgBase
    {
        private bool? _result;
        private int? _curPetId;
        private int? _curPetState;
        private long? _curPetLeftTime;

        public SCChangePet()
        {
        }

        /// <summary>
        /// DataFormat.Default for a bool encodes it as a varint 0 or 1.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "result", DataFormat = DataFormat.Default)]
        public bool result
        {
            get { return _result ?? default(bool); }
            set { _result = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool resultSpecified
        {
            get { return _result != null; }
            set { if (value == (_result == null)) _result = value ? result : (bool?)null; }
        }

        private bool ShouldSerializeresult() { return resultSpecified; }

        private void Resetresult() { resultSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "curPetId", DataFormat = DataFormat.TwosComplement)]
        public int curPetId
        {
            get { return _curPetId ?? default(int); }
            set { _curPetId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool curPetIdSpecified
        {
            get { return _curPetId != null; }
            // Trace: with _curPetId null, setting true stores 0 from the getter. Setting true
            // again, or false while null, does nothing. Setting false while it holds 7 makes it
            // null again.
            set { if (value == (_curPetId == null)) _curPetId = value ? curPetId : (int?)null; }
        }

        private bool ShouldSerializecurPetId() { return curPetIdSpecified; }

        private void ResetcurPetId() { curPetIdSpecified = false; }

        [ProtoMember(3, IsRequired = false, Name = "curPetState", DataFormat = DataFormat.TwosComplement)]
        public int curPetState
        {
            get { return _curPetState ?? default(int); }
            set { _curPetState = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool curPetStateSpecified
        {
            get { return _curPetState != null; }
            set { if (value == (_curPetState == null)) _curPetState = value ? curPetState : (int?)null; }
        }

        private bool ShouldSerializecurPetState() { return curPetStateSpecified; }

        private void ResetcurPetState() { curPetStateSpecified = false; }

        /// <summary>
        /// Skill time left of the chosen pet, in milliseconds.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "curPetLeftTime", DataFormat = DataFormat.TwosComplement)]
        public long curPetLeftTime
        {
            // Returns 0 when absent. A sent 0 and an unsent value look the same here; only
            // curPetLeftTimeSpecified tells them apart.
            get { return _curPetLeftTime ?? default(long); }
            set { _curPetLeftTime = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool curPetLeftTimeSpecified
        {
            get { return _curPetLeftTime != null; }
            set { if (value == (_curPetLeftTime == null)) _curPetLeftTime = value ? curPetLeftTime : (long?)null; }
        }

        /// <summary>
        /// While this returns false, protobuf-net leaves field 4 off the wire when this object is
        /// serialized.
        /// </summary>
        private bool ShouldSerializecurPetLeftTime() { return curPetLeftTimeSpecified; }

        private void ResetcurPetLeftTime() { curPetLeftTimeSpecified = false; }

        public override int _msgid()
        {
            // This is the key of the class in MsgParser's code map; Parse takes the code as a
            // short, and 1314 fits in one.
            return 1314;
        }
    }
}
