/*
 * Protobuf message for one red badge. Each field sits in a nullable backing value, so the message
 * can tell "never set" apart from 0. The Specified, ShouldSerialize and Reset members build on
 * that null, and protobuf-net calls the ShouldSerialize ones to leave unset fields off the wire.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// One red badge: its type and the count it shows.
    /// </summary>
    [Serializable, ProtoContract(Name = "MRedTipsInfo")]
    public class MRedTipsInfo
    {
        /// <summary>
        /// Null means the type was neither set nor received.
        /// </summary>
        private int? _type;
        private int? _times;

        public MRedTipsInfo()
        {
        }

        /// <summary>
        /// Badge type: 1 building, 2 map, 3 free energy, 4 invite, 5 messages, 6 settings, 7 and up
        /// activities.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type ?? default(int); }
            set { _type = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool typeSpecified
        {
            get { return _type != null; }
            // Only a change of state acts. True on an unset field stores the getter's 0; false
            // clears it back to null.
            set { if (value == (_type == null)) _type = value ? type : (int?)null; }
        }

        private bool ShouldSerializetype() { return typeSpecified; }

        private void Resettype() { typeSpecified = false; }

        /// <summary>
        /// Count shown; 0 hides the badge.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "times", DataFormat = DataFormat.TwosComplement)]
        public int times
        {
            // An unset count reads as 0, so a badge the server sent without times stays hidden.
            get { return _times ?? default(int); }
            set { _times = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool timesSpecified
        {
            get { return _times != null; }
            set { if (value == (_times == null)) _times = value ? times : (int?)null; }
        }

        private bool ShouldSerializetimes() { return timesSpecified; }

        private void Resettimes() { timesSpecified = false; }
    }
}
