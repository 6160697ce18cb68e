/*
 * Pairs a fragment id with a held count as two optional protobuf-net fields. Both use nullable
 * storage, getters that default to 0, and Specified members that record presence.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// How many of one puzzle fragment the player holds.
    /// </summary>
    [Serializable, ProtoContract(Name = "MTreasureHuntFragmentInfo")]
    public class MTreasureHuntFragmentInfo
    {
        private int? _fragmentId;
        private int? _hasNumbers;

        public MTreasureHuntFragmentInfo()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "fragmentId", DataFormat = DataFormat.TwosComplement)]
        public int fragmentId
        {
            // An absent fragmentId reads as 0; fragmentIdSpecified separates this from a real id
            // 0.
            get { return _fragmentId ?? default(int); }
            set { _fragmentId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool fragmentIdSpecified
        {
            get { return _fragmentId != null; }
            set { if (value == (_fragmentId == null)) _fragmentId = value ? fragmentId : (int?)null; }
        }

        private bool ShouldSerializefragmentId() { return fragmentIdSpecified; }

        private void ResetfragmentId() { fragmentIdSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "hasNumbers", DataFormat = DataFormat.TwosComplement)]
        public int hasNumbers
        {
            // Reads 0 both when the field is absent and when none of this fragment is held.
            get { return _hasNumbers ?? default(int); }
            set { _hasNumbers = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool hasNumbersSpecified
        {
            get { return _hasNumbers != null; }
            // Setting true on an absent count stores an explicit 0; setting false clears it.
            set { if (value == (_hasNumbers == null)) _hasNumbers = value ? hasNumbers : (int?)null; }
        }

        private bool ShouldSerializehasNumbers() { return hasNumbersSpecified; }

        private void ResethasNumbers() { hasNumbersSpecified = false; }
    }
}
