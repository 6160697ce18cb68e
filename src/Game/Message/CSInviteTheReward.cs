/*
 * Declares no protobuf members, so serializing an instance writes an empty body and the class
 * carries no state of its own.
 */
using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Takes the invite reward.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSInviteTheReward")]
    public class CSInviteTheReward : MsgBase
    {
        public CSInviteTheReward()
        {
        }

        public override int _msgid()
        {
            return 1513;
        }
    }
}
