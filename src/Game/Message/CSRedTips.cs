using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks for every red badge; the reply is SCRedTips.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSRedTips")]
    public class CSRedTips : MsgBase
    {
        public CSRedTips()
        {
        }

        public override int _msgid()
        {
            return 2001;
        }
    }
}
