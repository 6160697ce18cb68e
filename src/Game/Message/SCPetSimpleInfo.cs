/*
 * Carries two optional integers about the chosen pet, each in a nullable field so that absent
 * differs from zero. The getters fall back to 0, the Specified properties toggle presence, and the
 * ShouldSerialize and Reset pairs expose that flag to the serializer.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The chosen pet and its state, for the home screen.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCPetSimpleInfo")]
    public class SCPetSimpleInfo : MsgBase
    {
        private int? _curChoosedPet;
        private int? _state;

        public SCPetSimpleInfo()
        {
        }

        /// <summary>
        /// Id of the chosen pet; 0 when none is chosen.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "curChoosedPet", DataFormat = DataFormat.TwosComplement)]
        public int curChoosedPet
        {
            // An absent field also reads 0 here. The no-pet case and a missing field therefore
            // look alike unless curChoosedPetSpecified is checked.
            get { return _curChoosedPet ?? default(int); }
            set { _curChoosedPet = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool curChoosedPetSpecified
        {
            get { return _curChoosedPet != null; }
            set { if (value == (_curChoosedPet == null)) _curChoosedPet = value ? curChoosedPet : (int?)null; }
        }

        private bool ShouldSerializecurChoosedPet() { return curChoosedPetSpecified; }

        private void ResetcurChoosedPet() { curChoosedPetSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
            // Carried as a raw int with no check on its range. It reads 0 when absent.
            get { return _state ?? default(int); }
            set { _state = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool stateSpecified
        {
            get { return _state != null; }
            // Turning presence on while absent stores 0. A repeated call with the same flag leaves
            // the value unchanged.
            set { if (value == (_state == null)) _state = value ? state : (int?)null; }
        }

        private bool ShouldSerializestate() { return stateSpecified; }

        private void Resetstate() { stateSpecified = false; }

        public override int _msgid()
        {
            // Returns the same constant on every call.
            return 1302;
        }
    }
}
