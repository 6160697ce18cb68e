/*
 * Describes one owned pet as five optional protobuf-net fields. Every field is stored as a
 * nullable value and read back through a getter that returns 0 when the field is absent. Each
 * field's Specified property, ShouldSerialize method and Reset method share that null as the
 * single presence flag, and the serializer consults it to skip unsent fields.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// One pet the player owns: its id, level, experience, state and skill time left.
    /// </summary>
    [Serializable, ProtoContract(Name = "MPetInfo")]
    public class MPetInfo
    {
        /// <summary>
        /// Null marks a field that was not sent; the getters below turn it into 0.
        /// </summary>
        private int? _id;
        private int? _level;
        private int? _curExp;
        private int? _state;
        private long? _leftTime;

        public MPetInfo()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            // An absent id reads as 0, so idSpecified should be checked before 0 is trusted as a
            // pet id.
            get { return _id ?? default(int); }
            set { _id = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool idSpecified
        {
            get { return _id != null; }
            set { if (value == (_id == null)) _id = value ? id : (int?)null; }
        }

        private bool ShouldSerializeid() { return idSpecified; }

        private void Resetid() { idSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            // An absent level reads as 0.
            get { return _level ?? default(int); }
            set { _level = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool levelSpecified
        {
            get { return _level != null; }
            set { if (value == (_level == null)) _level = value ? level : (int?)null; }
        }

        private bool ShouldSerializelevel() { return levelSpecified; }

        private void Resetlevel() { levelSpecified = false; }

        /// <summary>
        /// Experience gathered toward the next level.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "curExp", DataFormat = DataFormat.TwosComplement)]
        public int curExp
        {
            // An absent curExp reads as 0, the same as a pet with no experience gathered.
            get { return _curExp ?? default(int); }
            set { _curExp = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool curExpSpecified
        {
            get { return _curExp != null; }
            set { if (value == (_curExp == null)) _curExp = value ? curExp : (int?)null; }
        }

        private bool ShouldSerializecurExp() { return curExpSpecified; }

        private void ResetcurExp() { curExpSpecified = false; }

        /// <summary>
        /// Pet state; 1 after it was fed.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
            // An absent state reads as 0, never 1, so only a present value of 1 shows the fed
            // state.
            get { return _state ?? default(int); }
            set { _state = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool stateSpecified
        {
            get { return _state != null; }
            set { if (value == (_state == null)) _state = value ? state : (int?)null; }
        }

        private bool ShouldSerializestate() { return stateSpecified; }

        private void Resetstate() { stateSpecified = false; }

        /// <summary>
        /// Skill time still running, in milliseconds.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = "leftTime", DataFormat = DataFormat.TwosComplement)]
        public long leftTime
        {
            // An absent leftTime reads as 0 ms remaining.
            get { return _leftTime ?? default(long); }
            set { _leftTime = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool leftTimeSpecified
        {
            get { return _leftTime != null; }
            // Setting true on an absent field stores an explicit 0; setting false clears it back
            // to null.
            set { if (value == (_leftTime == null)) _leftTime = value ? leftTime : (long?)null; }
        }

        /// <summary>
        /// Only present fields are written, so a 0 that was never assigned does not reach the wire.
        /// </summary>
        private bool ShouldSerializeleftTime() { return leftTimeSpecified; }

        private void ResetleftTime() { leftTimeSpecified = false; }
    }
}
