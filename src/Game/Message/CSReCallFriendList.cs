using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks for the friends who have not played for a while.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSReCallFriendList")]
    public class CSReCallFriendList : MsgBase
    {
        public CSReCallFriendList()
        {
        }

        public override int _msgid()
        {
            return 1505;
        }
    }
}
