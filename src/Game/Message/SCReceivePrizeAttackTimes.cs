/*
 * Carries two optional reward amounts, energy and gold, each in a nullable field so that absent
 * differs from zero. Getters fall back to 0, the Specified properties toggle presence, and the
 * ShouldSerialize and Reset pairs give the serializer the same flag. The two fields are
 * independent, so either can be present without the other.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The fire king prize: energy and gold given.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCReceivePrizeAttackTimes")]
    public class SCReceivePrizeAttackTimes : MsgBase
    {
        /// <summary>
        /// Null means no energy amount arrived. Setting the property, even to 0, makes it present.
        /// </summary>
        private int? _energyBonus;
        private int? _goldBonus;

        public SCReceivePrizeAttackTimes()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "energyBonus", DataFormat = DataFormat.TwosComplement)]
        public int energyBonus
        {
            get { return _energyBonus ?? default(int); }
            set { _energyBonus = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool energyBonusSpecified
        {
            get { return _energyBonus != null; }
            // Example: with _energyBonus null, setting true stores 0. With it holding 50, setting
            // false clears it, while setting true keeps 50.
            set { if (value == (_energyBonus == null)) _energyBonus = value ? energyBonus : (int?)null; }
        }

        private bool ShouldSerializeenergyBonus() { return energyBonusSpecified; }

        private void ResetenergyBonus() { energyBonusSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "goldBonus", DataFormat = DataFormat.TwosComplement)]
        public int goldBonus
        {
            // Encoded as a plain varint. A negative amount takes ten bytes, and 0 is returned when
            // absent.
            get { return _goldBonus ?? default(int); }
            set { _goldBonus = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool goldBonusSpecified
        {
            get { return _goldBonus != null; }
            set { if (value == (_goldBonus == null)) _goldBonus = value ? goldBonus : (int?)null; }
        }

        private bool ShouldSerializegoldBonus() { return goldBonusSpecified; }

        private void ResetgoldBonus() { goldBonusSpecified = false; }

        public override int _msgid()
        {
            // Returns the same constant on every call.
            return 1706;
        }
    }
}
