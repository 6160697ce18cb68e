/*
 * Holds the month-card state as three optional protobuf-net fields, using the same presence
 * pattern throughout. Storage is nullable, getters return defaults, and the Specified,
 * ShouldSerialize and Reset members decide whether each field is written.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The player's month card: its type, end time and the last day its reward was picked.
    /// </summary>
    [Serializable, ProtoContract(Name = "MMonthCardInfo")]
    public class MMonthCardInfo
    {
        /// <summary>
        /// When type is absent the getter reports 0, so typeSpecified is the way to tell absence
        /// from a real type 0.
        /// </summary>
        private int? _type;
        private long? _endTime;
        private long? _lastPickTIme;

        public MMonthCardInfo()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return this._type ?? default(int); }
            set { this._type = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool typeSpecified
        {
            get { return this._type != null; }
            set { if (value == (this._type == null)) this._type = value ? this.type : (int?)null; }
        }

        private bool ShouldSerializetype() { return typeSpecified; }

        private void Resettype() { typeSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "endTime", DataFormat = DataFormat.TwosComplement)]
        public long endTime
        {
            // An absent endTime reads as 0, so a comparison with any positive current time treats
            // it as already past.
            get { return this._endTime ?? default(long); }
            set { this._endTime = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool endTimeSpecified
        {
            get { return this._endTime != null; }
            set { if (value == (this._endTime == null)) this._endTime = value ? this.endTime : (long?)null; }
        }

        private bool ShouldSerializeendTime() { return endTimeSpecified; }

        private void ResetendTime() { endTimeSpecified = false; }

        [ProtoMember(3, IsRequired = false, Name = "lastPickTIme", DataFormat = DataFormat.TwosComplement)]
        public long lastPickTIme
        {
            // An absent lastPickTIme also reads as 0, which looks like a pick at time zero rather
            // than no pick at all.
            get { return this._lastPickTIme ?? default(long); }
            set { this._lastPickTIme = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool lastPickTImeSpecified
        {
            get { return this._lastPickTIme != null; }
            // Setting the flag true on an absent field stores an explicit 0; setting it false
            // clears the field.
            set { if (value == (this._lastPickTIme == null)) this._lastPickTIme = value ? this.lastPickTIme : (long?)null; }
        }

        private bool ShouldSerializelastPickTIme() { return lastPickTImeSpecified; }

        private void ResetlastPickTIme() { lastPickTImeSpecified = false; }
    }
}
