using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The player passed a friend in the star ranking: both entries, before and after.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCFriendRankChanged")]
    public class SCFriendRankChanged : MsgBase
    {
        private readonly List<MStartRankInfo> _starInfoList = new List<MStartRankInfo>();

        public SCFriendRankChanged()
        {
        }

        [ProtoMember(1, Name = "starInfoList", DataFormat = DataFormat.Default)]
        public List<MStartRankInfo> starInfoList
        {
            get { return this._starInfoList; }
        }

        public override int _msgid()
        {
            return 1207;
        }
    }
}
