/*
 * Carries four optional fields, bool result (1) and the ints petId (2), newLevel (3) and newExp
 * (4), and reports message id 1312. Each has a nullable backing field, a getter that falls back to
 * false or 0, and a Specified property that reports and toggles presence. ShouldSerialize/Reset
 * hooks are what protobuf-net calls to decide whether to write a field and to clear it.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Result of a level-up: the pet's new level and experience.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCLevelUp")]
    public class SCLevelUp : MsgBase
    {
        /// <summary>
        /// All four start null; any assignment, even false or 0, marks a field present and makes it
        /// serializable.
        /// </summary>
        private bool? _result;
        private int? _petId;
        private int? _newLevel;
        private int? _newExp;

        public SCLevelUp()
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
            // Example: with _result null, setting true makes the condition true == true, so
            // _result takes the getter's false and becomes present; setting true again does
            // nothing.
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

        [ProtoMember(3, IsRequired = false, Name = "newLevel", DataFormat = DataFormat.TwosComplement)]
        public int newLevel
        {
            // Reads 0 when absent; newLevelSpecified tells that from a sent 0.
            get { return _newLevel ?? default(int); }
            set { _newLevel = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool newLevelSpecified
        {
            get { return _newLevel != null; }
            set { if (value == (_newLevel == null)) _newLevel = value ? newLevel : (int?)null; }
        }

        private bool ShouldSerializenewLevel() { return newLevelSpecified; }

        private void ResetnewLevel() { newLevelSpecified = false; }

        [ProtoMember(4, IsRequired = false, Name = "newExp", DataFormat = DataFormat.TwosComplement)]
        public int newExp
        {
            // Same fallback as newLevel: 0 when newExp is absent, with newExpSpecified telling it
            // from a sent 0.
            get { return _newExp ?? default(int); }
            set { _newExp = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool newExpSpecified
        {
            get { return _newExp != null; }
            set { if (value == (_newExp == null)) _newExp = value ? newExp : (int?)null; }
        }

        private bool ShouldSerializenewExp() { return newExpSpecified; }

        private void ResetnewExp() { newExpSpecified = false; }

        public override int _msgid()
        {
            return 1312;
        }
    }
}
