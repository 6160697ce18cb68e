using System;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks for the friends to swap free energy with.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSFreeEnergyFriends")]
    public class CSFreeEnergyFriends : MsgBase
    {
        public CSFreeEnergyFriends()
        {
        }

        public override int _msgid()
        {
            return 1501;
        }
    }
}
