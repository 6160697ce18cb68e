/*
 * Request that carries a list of thridUUID strings and reports message id 1509; the list exists
 * from construction and is filled in place before sending.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Calls back the chosen friends.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSReCallFriend")]
    public class CSReCallFriend : MsgBase
    {
        /// <summary>
        /// Get-only, so callers add entries to this list rather than assign a new one.
        /// </summary>
        private readonly List<string> _thridUUID = new List<string>();

        public CSReCallFriend()
        {
        }

        [ProtoMember(1, Name = "thridUUID", DataFormat = DataFormat.Default)]
        public List<string> thridUUID
        {
            get { return this._thridUUID; }
        }

        public override int _msgid()
        {
            return 1509;
        }
    }
}
