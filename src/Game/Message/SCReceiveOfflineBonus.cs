using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Confirms the offline bonus was claimed: the id of the bonus row granted. It carries that
    /// field because a body with no field arrives empty, and the client reads an empty body as no
    /// message (its handler then drops it).
    /// </summary>
    [Serializable, ProtoContract(Name = "SCReceiveOfflineBonus")]
    public class SCReceiveOfflineBonus : MsgBase
    {
        public SCReceiveOfflineBonus()
        {
        }

        [ProtoMember(1, IsRequired = true, Name = "bonusId", DataFormat = DataFormat.TwosComplement)]
        public int bonusId { get; set; }

        public override int _msgid()
        {
            return 2104;
        }
    }
}
