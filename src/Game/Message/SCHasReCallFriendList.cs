/*
 * Carries a repeated string field 1, thridUUID, and reports message id 1511.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The friends already called back.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCHasReCallFriendList")]
    public class SCHasReCallFriendList : MsgBase
    {
        /// <summary>
        /// Created with the object and never replaced, so it is never null; decoding appends each
        /// string and leaves it empty when none arrive.
        /// </summary>
        private readonly List<string> _thridUUID = new List<string>();

        public SCHasReCallFriendList()
        {
        }

        [ProtoMember(1, Name = "thridUUID", DataFormat = DataFormat.Default)]
        public List<string> thridUUID
        {
            get { return this._thridUUID; }
        }

        public override int _msgid()
        {
            return 1511;
        }
    }
}
