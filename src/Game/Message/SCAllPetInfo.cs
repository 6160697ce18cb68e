/*
 * Lists every owned pet plus the chosen pet's id, which is optional and kept in a nullable field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Every pet the player owns and which one is chosen.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCAllPetInfo")]
    public class SCAllPetInfo : MsgBase
    {
        private int? _curChoosedPet;
        private readonly List<MPetInfo> _petInfoList = new List<MPetInfo>();

        public SCAllPetInfo()
        {
        }

        /// <summary>
        /// TwosComplement writes the id as a plain varint, not zigzag. An unsent id reads as 0, the
        /// value PetModelLocator.currentChoosePetId also uses for no chosen pet, so only
        /// curChoosedPetSpecified tells the two apart.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "curChoosedPet", DataFormat = DataFormat.TwosComplement)]
        public int curChoosedPet
        {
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

        /// <summary>
        /// There is no setter: the list comes from the initializer, and deserialization can only
        /// fill that same list.
        /// </summary>
        [ProtoMember(2, Name = "petInfoList", DataFormat = DataFormat.Default)]
        public List<MPetInfo> petInfoList
        {
            get { return _petInfoList; }
        }

        public override int _msgid()
        {
            return 1304;
        }
    }
}
