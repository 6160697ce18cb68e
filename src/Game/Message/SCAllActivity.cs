/*
 * Message body with one repeated field of running activities; the list is created up front and has
 * no setter, so readers never see null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Every activity the server runs now.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCAllActivity")]
    public class SCAllActivity : MsgBase
    {
        private readonly List<MActivityInfo> _activityInfos = new List<MActivityInfo>();

        public SCAllActivity()
        {
        }

        [ProtoMember(1, Name = "activityInfos", DataFormat = DataFormat.Default)]
        public List<MActivityInfo> activityInfos
        {
            get { return _activityInfos; }
        }

        public override int _msgid()
        {
            // MsgParser keys its code map on this value, so it must stay unique among MsgBase
            // classes.
            return 1702;
        }
    }
}
