using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks for every pet; the reply is SCAllPetInfo.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSAllPetInfo")]
    public class CSAllPetInfo : MsgBase
    {
        public CSAllPetInfo()
        {
        }

        public override int _msgid()
        {
            return 1303;
        }
    }
}
