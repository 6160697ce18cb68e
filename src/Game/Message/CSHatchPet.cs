using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks to hatch a pet; the reply is SCHatchPet.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSHatchPet")]
    public class CSHatchPet : MsgBase
    {
        public CSHatchPet()
        {
        }

        public override int _msgid()
        {
            return 1305;
        }
    }
}
