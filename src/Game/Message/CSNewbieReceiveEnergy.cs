using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Takes the tutorial energy gift; the reply is SCNewbieReceiveEnergy.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSNewbieReceiveEnergy")]
    public class CSNewbieReceiveEnergy : MsgBase
    {
        public CSNewbieReceiveEnergy()
        {
        }

        public override int _msgid()
        {
            return 1905;
        }
    }
}
