using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks for the offline bonus; the reply is SCOfflineBonus.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSOfflineBonus")]
    public class CSOfflineBonus : MsgBase
    {
        public CSOfflineBonus()
        {
        }

        public override int _msgid()
        {
            return 2101;
        }
    }
}
