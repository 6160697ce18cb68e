using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks where the player stands in the tutorial; the reply is SCNewbieCurStep.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSNewbieCurStep")]
    public class CSNewbieCurStep : MsgBase
    {
        public CSNewbieCurStep()
        {
        }

        public override int _msgid()
        {
            return 1901;
        }
    }
}
