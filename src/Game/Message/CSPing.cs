using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Keeps the session alive; sent every 50 seconds.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSPing")]
    public class CSPing : MsgBase
    {
        public CSPing()
        {
        }

        public override int _msgid()
        {
            return 100;
        }
    }
}
