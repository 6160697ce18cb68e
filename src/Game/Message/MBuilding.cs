/*
 * Carries one building as a protobuf message whose three int fields, tags 1 to 3, are each
 * optional. Every field keeps a nullable backing value. The public property reads 0 while that
 * value is null, and the matching Specified flag reports whether a value is held. The private
 * ShouldSerialize and Reset methods expose the flag in the pattern protobuf-net and
 * System.ComponentModel look for, so an unset field is left out of the output.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// One building of an island: its type, level and state.
    /// </summary>
    [Serializable, ProtoContract(Name = "MBuilding")]
    public class MBuilding
    {
        /// <summary>
        /// Null means unset; any assignment through the property, even of 0, makes the field set
        /// and written.
        /// </summary>
        private int? _type;
        private int? _level;
        private int? _state;

        public MBuilding()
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
            // Only a change of state acts. Turning the flag on while unset stores the getter's
            // fallback, 0, and turning it off clears the value. Setting true while a value such as
            // 5 is held keeps the 5.
            set { if (value == (this._type == null)) this._type = value ? this.type : (int?)null; }
        }

        private bool ShouldSerializetype() { return typeSpecified; }

        private void Resettype() { typeSpecified = false; }

        /// <summary>
        /// 0 while not built yet.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "level", DataFormat = DataFormat.TwosComplement)]
        public int level
        {
            get { return this._level ?? default(int); }
            set { this._level = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool levelSpecified
        {
            get { return this._level != null; }
            set { if (value == (this._level == null)) this._level = value ? this.level : (int?)null; }
        }

        private bool ShouldSerializelevel() { return levelSpecified; }

        private void Resetlevel() { levelSpecified = false; }

        /// <summary>
        /// 1 damaged, needing a repair before the next level; 2 is not attackable.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
            get { return this._state ?? default(int); }
            set { this._state = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool stateSpecified
        {
            get { return this._state != null; }
            set { if (value == (this._state == null)) this._state = value ? this.state : (int?)null; }
        }

        private bool ShouldSerializestate() { return stateSpecified; }

        private void Resetstate() { stateSpecified = false; }
    }
}
