using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks for every activity; the reply is SCAllActivity.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSAllActivity")]
    public class CSAllActivity : MsgBase
    {
        public CSAllActivity()
        {
        }

        public override int _msgid()
        {
            return 1701;
        }
    }
}
