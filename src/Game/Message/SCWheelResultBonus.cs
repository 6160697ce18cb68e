/*
 * Carries the outcome of a spin that landed on a bonus slot: the slot, the event kind, the bonus
 * kind and amount, and whether the shield was already full. All five fields are nullable, so an
 * unset value stays distinct from 0 or false. Each has a getter that falls back to the default, a
 * Specified flag that reports and switches presence, and a ShouldSerialize/Reset pair that lets
 * protobuf-net skip unset fields. bonusType and bonusNumber are read together with eventType,
 * because the listed bonus kinds apply to event 1.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// A spin that stopped on a bonus slot: which slot, the event and bonus kind and amount.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCWheelResultBonus")]
    public class SCWheelResultBonus : MsgBase
    {
        private int? _wheelId;
        private int? _eventType;
        private int? _bonusType;
        private int? _bonusNumber;
        private bool? _isShieldFull;

        public SCWheelResultBonus()
        {
        }

        /// <summary>
        /// 1-based slot of the wheel the spin stopped on.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "wheelId", DataFormat = DataFormat.TwosComplement)]
        public int wheelId
        {
            // Slots count from 1, so an unset wheelId reads 0, a value no slot uses.
            get { return this._wheelId ?? default(int); }
            set { this._wheelId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool wheelIdSpecified
        {
            get { return this._wheelId != null; }
            set { if (value == (this._wheelId == null)) this._wheelId = value ? this.wheelId : (int?)null; }
        }

        private bool ShouldSerializewheelId() { return wheelIdSpecified; }

        private void ResetwheelId() { wheelIdSpecified = false; }

        /// <summary>
        /// 1 a single bonus, 2 the star multiplier.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "eventType", DataFormat = DataFormat.TwosComplement)]
        public int eventType
        {
            // An unset event reads 0, which matches neither 1 nor 2, so it falls outside both
            // listed kinds.
            get { return this._eventType ?? default(int); }
            set { this._eventType = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool eventTypeSpecified
        {
            get { return this._eventType != null; }
            set { if (value == (this._eventType == null)) this._eventType = value ? this.eventType : (int?)null; }
        }

        private bool ShouldSerializeeventType() { return eventTypeSpecified; }

        private void ReseteventType() { eventTypeSpecified = false; }

        /// <summary>
        /// For event 1: 1 and 2 gold, 4 energy, 5 shield.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "bonusType", DataFormat = DataFormat.TwosComplement)]
        public int bonusType
        {
            // An unset kind reads 0, which matches none of the listed kinds (1, 2, 4, 5).
            get { return this._bonusType ?? default(int); }
            set { this._bonusType = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool bonusTypeSpecified
        {
            get { return this._bonusType != null; }
            set { if (value == (this._bonusType == null)) this._bonusType = value ? this.bonusType : (int?)null; }
        }

        private bool ShouldSerializebonusType() { return bonusTypeSpecified; }

        private void ResetbonusType() { bonusTypeSpecified = false; }

        [ProtoMember(4, IsRequired = false, Name = "bonusNumber", DataFormat = DataFormat.TwosComplement)]
        public int bonusNumber
        {
            // An unset amount reads 0, the same as a real zero amount, so bonusNumberSpecified
            // tells them apart.
            get { return this._bonusNumber ?? default(int); }
            set { this._bonusNumber = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool bonusNumberSpecified
        {
            get { return this._bonusNumber != null; }
            set { if (value == (this._bonusNumber == null)) this._bonusNumber = value ? this.bonusNumber : (int?)null; }
        }

        private bool ShouldSerializebonusNumber() { return bonusNumberSpecified; }

        private void ResetbonusNumber() { bonusNumberSpecified = false; }

        [ProtoMember(5, IsRequired = false, Name = "isShieldFull", DataFormat = DataFormat.Default)]
        public bool isShieldFull
        {
            // An unset flag reads false, the same as not full, so check isShieldFullSpecified when
            // that difference matters.
            get { return this._isShieldFull ?? default(bool); }
            set { this._isShieldFull = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool isShieldFullSpecified
        {
            get { return this._isShieldFull != null; }
            // For example, with _isShieldFull null, setting true stores false, and setting true
            // again does nothing. Setting false then clears it back to null.
            set { if (value == (this._isShieldFull == null)) this._isShieldFull = value ? this.isShieldFull : (bool?)null; }
        }

        private bool ShouldSerializeisShieldFull() { return isShieldFullSpecified; }

        private void ResetisShieldFull() { isShieldFullSpecified = false; }

        public override int _msgid()
        {
            return 605;
        }
    }
}
