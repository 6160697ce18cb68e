/*
 * Carries the MFriendInfo entries of protobuf field 1 as a list and reports message id 1502.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The friends to swap free energy with.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCFreeEnergyFriends")]
    public class SCFreeEnergyFriends : MsgBase
    {
        /// <summary>
        /// Exists from construction and has no setter, so friendInfos is never null and stays empty
        /// when the message carries no friends.
        /// </summary>
        private readonly List<MFriendInfo> _friendInfos = new List<MFriendInfo>();

        public SCFreeEnergyFriends()
        {
        }

        [ProtoMember(1, Name = "friendInfos", DataFormat = DataFormat.Default)]
        public List<MFriendInfo> friendInfos
        {
            get { return this._friendInfos; }
        }

        public override int _msgid()
        {
            return 1502;
        }
    }
}
