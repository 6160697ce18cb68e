/*
 * Carries one optional float in a nullable field, so that an absent rank differs from 0.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The share of players the player is ahead of, in percent.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCStarRank")]
    public class SCStarRank : MsgBase
    {
        private float? _rank;

        public SCStarRank()
        {
        }

        /// <summary>
        /// FixedSize sends the float as four raw bytes rather than a varint. The getter falls back
        /// to 0 when absent.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "rank", DataFormat = DataFormat.FixedSize)]
        public float rank
        {
            get { return this._rank ?? default(float); }
            set { this._rank = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool rankSpecified
        {
            get { return this._rank != null; }
            // Turning presence on while absent stores 0f. Turning it off clears the rank.
            set { if (value == (this._rank == null)) this._rank = value ? this.rank : (float?)null; }
        }

        private bool ShouldSerializerank() { return rankSpecified; }

        private void Resetrank() { rankSpecified = false; }

        public override int _msgid()
        {
            // Returns the same constant on every call.
            return 408;
        }
    }
}
