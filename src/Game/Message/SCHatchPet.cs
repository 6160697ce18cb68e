/*
 * Carries three optional fields, a bool result (1) and the ints petId (2) and petState (3), and
 * reports message id 1306. Each field has a nullable backing store and a getter that falls back to
 * false or 0. A Specified property tells whether the field was set, and ShouldSerialize/Reset
 * hooks let protobuf-net skip or clear it.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Result of a hatch: the new pet's id and state when it worked.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCHatchPet")]
    public class SCHatchPet : MsgBase
    {
        /// <summary>
        /// All three start null; a message carrying only result leaves petIdSpecified and
        /// petStateSpecified false.
        /// </summary>
        private bool? _result;
        private int? _petId;
        private int? _petState;

        public SCHatchPet()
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
            // Example: with result absent, setting this true matches (_result == null), so _result
            // becomes false and is present; setting it false again returns it to null.
            set { if (value == (_result == null)) _result = value ? result : (bool?)null; }
        }

        private bool ShouldSerializeresult() { return resultSpecified; }

        /// <summary>
        /// Clears the field to absent rather than to false.
        /// </summary>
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

        [ProtoMember(3, IsRequired = false, Name = "petState", DataFormat = DataFormat.TwosComplement)]
        public int petState
        {
            get { return _petState ?? default(int); }
            set { _petState = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool petStateSpecified
        {
            get { return _petState != null; }
            set { if (value == (_petState == null)) _petState = value ? petState : (int?)null; }
        }

        private bool ShouldSerializepetState() { return petStateSpecified; }

        private void ResetpetState() { petStateSpecified = false; }

        public override int _msgid()
        {
            return 1306;
        }
    }
}
