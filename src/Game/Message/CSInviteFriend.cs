/*
 * Sends an optional int, all, as field 1 and two repeated string lists, thridUUID and thridName,
 * as fields 2 and 3. The lists are created once, exposed without setters and filled by the caller
 * in place. protobuf-net writes each element of each list, and nothing for an empty list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Records the friends just invited; all is 1 on the last batch of an invite-all.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSInviteFriend")]
    public class CSInviteFriend : MsgBase
    {
        private int? _all;
        private readonly List<string> _thridUUID = new List<string>();
        /// <summary>
        /// Nothing here ties this list's length to thridUUID's. Each list is written on its own, so
        /// any pairing by index rests on the caller.
        /// </summary>
        private readonly List<string> _thridName = new List<string>();

        public CSInviteFriend()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "all", DataFormat = DataFormat.TwosComplement)]
        public int all
        {
            get { return this._all ?? default(int); }
            set { this._all = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool allSpecified
        {
            get { return this._all != null; }
            set { if (value == (this._all == null)) this._all = value ? this.all : (int?)null; }
        }

        private bool ShouldSerializeall() { return allSpecified; }

        private void Resetall() { allSpecified = false; }

        [ProtoMember(2, Name = "thridUUID", DataFormat = DataFormat.Default)]
        public List<string> thridUUID
        {
            get { return this._thridUUID; }
        }

        [ProtoMember(3, Name = "thridName", DataFormat = DataFormat.Default)]
        public List<string> thridName
        {
            get { return this._thridName; }
        }

        public override int _msgid()
        {
            return 1510;
        }
    }
}
