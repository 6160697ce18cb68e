/*
 * Carries two optional integers for the luck wheel, each in a nullable field so that a value never
 * sent can be told apart from one sent as zero. Each getter reads through its field. Its Specified
 * twin adds or drops the value, and the ShouldSerialize and Reset methods give the serializer that
 * same presence flag.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Luck wheel state: draws left and spins still needed for the next draw.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCLuckWheelInfo")]
    public class SCLuckWheelInfo : MsgBase
    {
        /// <summary>
        /// Null means the value is absent. Setting the property, even to 0, makes it present.
        /// </summary>
        private int? _hasTimes;
        private int? _timsToNextBonus;

        public SCLuckWheelInfo()
        {
        }

        /// <summary>
        /// Draws the player can make now.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "hasTimes", DataFormat = DataFormat.TwosComplement)]
        public int hasTimes
        {
            get { return _hasTimes ?? default(int); }
            set { _hasTimes = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool hasTimesSpecified
        {
            get { return _hasTimes != null; }
            // Acts only when asked to change presence. On an absent field, true stores the
            // getter's 0. On a present one, false clears it back to null. Asking for the state it
            // already has leaves the value alone.
            set { if (value == (_hasTimes == null)) _hasTimes = value ? hasTimes : (int?)null; }
        }

        /// <summary>
        /// Under the ShouldSerialize convention, field 1 is written only when present, so an
        /// explicit 0 is still sent.
        /// </summary>
        private bool ShouldSerializehasTimes() { return hasTimesSpecified; }

        private void ResethasTimes() { hasTimesSpecified = false; }

        /// <summary>
        /// Spins still needed to earn the next draw.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "timsToNextBonus", DataFormat = DataFormat.TwosComplement)]
        public int timsToNextBonus
        {
            get { return _timsToNextBonus ?? default(int); }
            set { _timsToNextBonus = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool timsToNextBonusSpecified
        {
            get { return _timsToNextBonus != null; }
            set { if (value == (_timsToNextBonus == null)) _timsToNextBonus = value ? timsToNextBonus : (int?)null; }
        }

        private bool ShouldSerializetimsToNextBonus() { return timsToNextBonusSpecified; }

        private void ResettimsToNextBonus() { timsToNextBonusSpecified = false; }

        public override int _msgid()
        {
            // Returns the same constant on every call, so every instance of this type reports one
            // id.
            return 1707;
        }
    }
}
