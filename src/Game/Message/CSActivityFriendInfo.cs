using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks for the friends a fragment can be given to; the reply is SCActivityFriendInfo.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSActivityFriendInfo")]
    public class CSActivityFriendInfo : MsgBase
    {
        public CSActivityFriendInfo()
        {
        }

        public override int _msgid()
        {
            return 1729;
        }
    }
}
