/*
 * Records a fragment gift as three optional protobuf-net fields: the giver's name, the fragment id
 * and the time. The name reads as an empty string when absent, and the numbers read as 0. The
 * Specified members and their ShouldSerialize and Reset companions show which fields were actually
 * sent.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// A note that a friend gave the player a fragment.
    /// </summary>
    [Serializable, ProtoContract(Name = "MTreasureHuntMessageInfo")]
    public class MTreasureHuntMessageInfo
    {
        private string _name;
        private int? _fragmentId;
        private long? _time;

        public MTreasureHuntMessageInfo()
        {
        }

        /// <summary>
        /// The giver's name.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
        public string name
        {
            // An absent name returns ""; assigning null makes it absent again.
            get { return _name ?? ""; }
            set { _name = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool nameSpecified
        {
            get { return _name != null; }
            set { if (value == (_name == null)) _name = value ? name : (string)null; }
        }

        private bool ShouldSerializename() { return nameSpecified; }

        private void Resetname() { nameSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "fragmentId", DataFormat = DataFormat.TwosComplement)]
        public int fragmentId
        {
            // An absent fragmentId reads as 0.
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

        /// <summary>
        /// When it was given, in server milliseconds.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "time", DataFormat = DataFormat.TwosComplement)]
        public long time
        {
            // An absent time reads as 0, which is time zero rather than "unknown".
            get { return _time ?? default(long); }
            set { _time = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool timeSpecified
        {
            get { return _time != null; }
            // Setting true on an absent time stores an explicit 0; setting false clears it.
            set { if (value == (_time == null)) _time = value ? time : (long?)null; }
        }

        private bool ShouldSerializetime() { return timeSpecified; }

        private void Resettime() { timeSpecified = false; }
    }
}
