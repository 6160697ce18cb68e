/*
 * Message body carrying only a repeated friend list; when nothing is sent the list is empty, never
 * null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The friends a fragment can be given to.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCActivityFriendInfo")]
    public class SCActivityFriendInfo : MsgBase
    {
        private readonly List<MFriendInfo> _friendInfos = new List<MFriendInfo>();

        public SCActivityFriendInfo()
        {
        }

        [ProtoMember(1, Name = "friendInfos", DataFormat = DataFormat.Default)]
        public List<MFriendInfo> friendInfos
        {
            get { return _friendInfos; }
        }

        public override int _msgid()
        {
            // MsgParser keys its lookup on this code, so no other MsgBase may return 1730, or only
            // the last type scanned is kept.
            return 1730;
        }
    }
}
