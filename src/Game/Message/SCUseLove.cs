/*
 * Carries the server's answer to giving a pet love: whether it worked, which pet, and the pet's
 * experience afterwards. All three fields are nullable, so an unset value stays distinct from
 * false or 0, and the getters fall back to those defaults. Each field has a Specified flag that
 * reports and switches presence, plus a ShouldSerialize/Reset pair. protobuf-net uses that pair to
 * skip and clear fields that were never set.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Result of giving love: the pet and its new experience.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCUseLove")]
    public class SCUseLove : MsgBase
    {
        private bool? _result;
        private int? _petId;
        /// <summary>
        /// An unset value reads 0, the same as zero experience, so newExpSpecified tells them
        /// apart.
        /// </summary>
        private int? _newExp;

        public SCUseLove()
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
            // For example, with _result null, setting true stores false, and setting true again
            // does nothing. Setting false then clears it back to null.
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

        [ProtoMember(3, IsRequired = false, Name = "newExp", DataFormat = DataFormat.TwosComplement)]
        public int newExp
        {
            get { return _newExp ?? default(int); }
            set { _newExp = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool newExpSpecified
        {
            get { return _newExp != null; }
            // Only a change of presence acts: true on an unset field stores 0, and false on a set
            // field clears it.
            set { if (value == (_newExp == null)) _newExp = value ? newExp : (int?)null; }
        }

        private bool ShouldSerializenewExp() { return newExpSpecified; }

        private void ResetnewExp() { newExpSpecified = false; }

        public override int _msgid()
        {
            return 1308;
        }
    }
}
