/*
 * Carries a repeated list of friend entries, held in one list that is created with the object and
 * has no setter.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The friends who may be called back.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCReCallFriendList")]
    public class SCReCallFriendList : MsgBase
    {
        private readonly List<MFriendInfo> _friendInfos = new List<MFriendInfo>();

        public SCReCallFriendList()
        {
        }

        [ProtoMember(1, Name = "friendInfos", DataFormat = DataFormat.Default)]
        public List<MFriendInfo> friendInfos
        {
            // Empty rather than null when nothing arrives. Callers change it in place, since it
            // cannot be reassigned.
            get { return this._friendInfos; }
        }

        public override int _msgid()
        {
            return 1506;
        }
    }
}
