/*
 * Carries the server's answer to feeding a pet: whether it worked, which pet, and the skill time
 * left afterwards. Each field is nullable, so presence is tracked apart from the value, and the
 * getters fall back to false, 0 or 0L. The Specified flags report and switch presence. The
 * ShouldSerialize/Reset pairs let protobuf-net leave unset fields off the wire and clear them.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Result of feeding: the pet and its new skill time.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCUseFood")]
    public class SCUseFood : MsgBase
    {
        private bool? _result;
        private int? _petId;
        /// <summary>
        /// This is a long because a millisecond count passes int's limit of 2,147,483,647 after
        /// about 24.8 days.
        /// </summary>
        private long? _newLeftTime;

        public SCUseFood()
        {
        }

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

        [ProtoMember(2, IsRequired = false, Name = "petId", DataFormat = DataFormat.TwosComplement)]
        public int petId
        {
            get { return _petId ?? default(int); }
            set { _petId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool petIdSpecified
        {
            get { return _petId != null; }
            set { if (value == (_petId == null)) _petId = value ? petId : (int?)null; }
        }

        private bool ShouldSerializepetId() { return petIdSpecified; }

        private void ResetpetId() { petIdSpecified = false; }

        /// <summary>
        /// Skill time now left, in milliseconds.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "newLeftTime", DataFormat = DataFormat.TwosComplement)]
        public long newLeftTime
        {
            // An absent time reads 0, which looks the same as no time left, so
            // newLeftTimeSpecified tells them apart.
            get { return _newLeftTime ?? default(long); }
            set { _newLeftTime = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool newLeftTimeSpecified
        {
            get { return _newLeftTime != null; }
            // Setting true on an unset field stores 0L, and setting false on a set field clears
            // it. Any other call changes nothing.
            set { if (value == (_newLeftTime == null)) _newLeftTime = value ? newLeftTime : (long?)null; }
        }

        private bool ShouldSerializenewLeftTime() { return newLeftTimeSpecified; }

        private void ResetnewLeftTime() { newLeftTimeSpecified = false; }

        public override int _msgid()
        {
            return 1310;
        }
    }
}
