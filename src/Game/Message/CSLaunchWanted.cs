/*
 * Sends an optional targetId string as field 1 and a repeated friendId string list as field 2. The
 * list is created with the object and has no setter, so callers add ids to it in place; an empty
 * list writes nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Puts a bounty on a player, with the friends asked to help.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSLaunchWanted")]
    public class CSLaunchWanted : MsgBase
    {
        private string _targetId;
        /// <summary>
        /// Readonly and created at construction, so friendId can be added to at once without a null
        /// check. Duplicates are kept, and each one is written.
        /// </summary>
        private readonly List<string> _friendId = new List<string>();

        public CSLaunchWanted()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "targetId", DataFormat = DataFormat.Default)]
        public string targetId
        {
            get { return this._targetId ?? ""; }
            set { this._targetId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool targetIdSpecified
        {
            get { return this._targetId != null; }
            set { if (value == (this._targetId == null)) this._targetId = value ? this.targetId : (string)null; }
        }

        private bool ShouldSerializetargetId() { return targetIdSpecified; }

        private void ResettargetId() { targetIdSpecified = false; }

        [ProtoMember(2, Name = "friendId", DataFormat = DataFormat.Default)]
        public List<string> friendId
        {
            get { return this._friendId; }
        }

        public override int _msgid()
        {
            return 1205;
        }
    }
}
