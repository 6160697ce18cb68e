using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks for the chosen pet only; the reply is SCPetSimpleInfo.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSPetSimpleInfo")]
    public class CSPetSimpleInfo : MsgBase
    {
        public CSPetSimpleInfo()
        {
        }

        public override int _msgid()
        {
            return 1301;
        }
    }
}
