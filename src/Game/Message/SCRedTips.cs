/*
 * Carries a repeated list of badge entries, held in one list created with the object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Every red badge.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCRedTips")]
    public class SCRedTips : MsgBase
    {
        private readonly List<MRedTipsInfo> _mRedTipInfos = new List<MRedTipsInfo>();

        public SCRedTips()
        {
        }

        [ProtoMember(1, Name = "mRedTipInfos", DataFormat = DataFormat.Default)]
        public List<MRedTipsInfo> mRedTipInfos
        {
            // No setter, so the list is filled in place. It is empty, not null, when no entries
            // arrive.
            get { return _mRedTipInfos; }
        }

        public override int _msgid()
        {
            return 2002;
        }
    }
}
