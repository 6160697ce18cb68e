/*
 * Carries a repeated string field 1, friendIds, and reports message id 1508.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The names of the friends already invited.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCInviteFriendList")]
    public class SCInviteFriendList : MsgBase
    {
        /// <summary>
        /// Readonly and filled on decode by appending, so friendIds is never null and is an empty
        /// list when the message lists no friends.
        /// </summary>
        private readonly List<string> _friendIds = new List<string>();

        public SCInviteFriendList()
        {
        }

        [ProtoMember(1, Name = "friendIds", DataFormat = DataFormat.Default)]
        public List<string> friendIds
        {
            get { return this._friendIds; }
        }

        public override int _msgid()
        {
            return 1508;
        }
    }
}
