using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Draws on the luck wheel; the reply is SCLuckWheelDraw.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSLuckWheelDraw")]
    public class CSLuckWheelDraw : MsgBase
    {
        public CSLuckWheelDraw()
        {
        }

        public override int _msgid()
        {
            return 1708;
        }
    }
}
