/*
 * Reports whether the tutorial gift claim succeeded and which amounts it gave. All three fields
 * are optional and kept in nullable fields. Each getter falls back to false or 0, and each
 * Specified property toggles presence. The ShouldSerialize and Reset pairs hand that flag to the
 * serializer.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Result of taking the tutorial gift: the energy and money given.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCNewbieReceiveEnergy")]
    public class SCNewbieReceiveEnergy : MsgBase
    {
        /// <summary>
        /// Null means no result arrived. The getter then reads false, the same as an explicit
        /// failure, so resultSpecified is the only way to tell them apart.
        /// </summary>
        private bool? _result;
        private int? _energyBonus;
        private int? _moneyBonus;

        public SCNewbieReceiveEnergy()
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
            // Turning presence on while absent stores false, so a result made present this way
            // reads as failure.
            set { if (value == (_result == null)) _result = value ? result : (bool?)null; }
        }

        private bool ShouldSerializeresult() { return resultSpecified; }

        private void Resetresult() { resultSpecified = false; }

        /// <summary>
        /// Encoded as a plain varint, so a negative bonus takes ten bytes on the wire. 0 is
        /// returned when absent.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "energyBonus", DataFormat = DataFormat.TwosComplement)]
        public int energyBonus
        {
            get { return _energyBonus ?? default(int); }
            set { _energyBonus = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool energyBonusSpecified
        {
            get { return _energyBonus != null; }
            set { if (value == (_energyBonus == null)) _energyBonus = value ? energyBonus : (int?)null; }
        }

        private bool ShouldSerializeenergyBonus() { return energyBonusSpecified; }

        private void ResetenergyBonus() { energyBonusSpecified = false; }

        [ProtoMember(3, IsRequired = false, Name = "moneyBonus", DataFormat = DataFormat.TwosComplement)]
        public int moneyBonus
        {
            get { return _moneyBonus ?? default(int); }
            set { _moneyBonus = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool moneyBonusSpecified
        {
            get { return _moneyBonus != null; }
            set { if (value == (_moneyBonus == null)) _moneyBonus = value ? moneyBonus : (int?)null; }
        }

        /// <summary>
        /// Returns moneyBonusSpecified, so an unset amount is left out of the output.
        /// </summary>
        private bool ShouldSerializemoneyBonus() { return moneyBonusSpecified; }

        private void ResetmoneyBonus() { moneyBonusSpecified = false; }

        public override int _msgid()
        {
            // Returns the same constant on every call.
            return 1906;
        }
    }
}
