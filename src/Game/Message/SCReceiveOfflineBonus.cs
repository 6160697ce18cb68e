using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Confirms the offline bonus was claimed.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCReceiveOfflineBonus")]
    public class SCReceiveOfflineBonus : MsgBase
    {
        public SCReceiveOfflineBonus()
        {
        }

        public override int _msgid()
        {
            return 2104;
        }
    }
}
