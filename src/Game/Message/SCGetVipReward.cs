using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The month card's daily reward was given.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCGetVipReward")]
    public class SCGetVipReward : MsgBase
    {
        public SCGetVipReward()
        {
        }

        public override int _msgid()
        {
            return 1005;
        }
    }
}
