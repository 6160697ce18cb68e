using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks for the daily tasks; the reply is SCDailyTask.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSDailyTask")]
    public class CSDailyTask : MsgBase
    {
        public CSDailyTask()
        {
        }

        public override int _msgid()
        {
            return 2401;
        }
    }
}
