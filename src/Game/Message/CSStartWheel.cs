/*
 * Request with no fields of its own; it only reports message id 603.
 */
using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Spins the wheel once.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSStartWheel")]
    public class CSStartWheel : MsgBase
    {
        public CSStartWheel()
        {
        }

        public override int _msgid()
        {
            // Same constant for every instance.
            return 603;
        }
    }
}
