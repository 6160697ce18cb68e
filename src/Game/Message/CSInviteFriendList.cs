using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks for the friends already invited.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSInviteFriendList")]
    public class CSInviteFriendList : MsgBase
    {
        public CSInviteFriendList()
        {
        }

        public override int _msgid()
        {
            return 1507;
        }
    }
}
