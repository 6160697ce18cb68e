using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Answer to the star ranking request: the ranked players; the handler only passes it on.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCRankStar")]
    public class SCRankStar : MsgBase
    {
        private readonly List<MStartRankInfo> _starInfoList = new List<MStartRankInfo>();

        public SCRankStar()
        {
        }

        [ProtoMember(1, Name = "starInfoList", DataFormat = DataFormat.Default)]
        public List<MStartRankInfo> starInfoList
        {
            get { return this._starInfoList; }
        }

        public override int _msgid()
        {
            return 1202;
        }
    }
}
