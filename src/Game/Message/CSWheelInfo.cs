using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks for the wheel's current steal target.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSWheelInfo")]
    public class CSWheelInfo : MsgBase
    {
        public CSWheelInfo()
        {
        }

        public override int _msgid()
        {
            return 601;
        }
    }
}
