/*
 * Declares no fields, so an instance holds nothing beyond what MsgBase gives it.
 */
using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The spin was refused.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCStartWheelFailed")]
    public class SCStartWheelFailed : MsgBase
    {
        public SCStartWheelFailed()
        {
        }

        public override int _msgid()
        {
            // Returns the same constant on every call.
            return 604;
        }
    }
}
