/*
 * Holds protobuf field 1 as a list of MTaskInfo and reports message id 2402.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Every daily task.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCDailyTask")]
    public class SCDailyTask : MsgBase
    {
        /// <summary>
        /// Created up front and readonly, so taskInfos is never null; decoding adds into this list
        /// and leaves it empty when no task arrives.
        /// </summary>
        private readonly List<MTaskInfo> _taskInfos = new List<MTaskInfo>();

        public SCDailyTask()
        {
        }

        [ProtoMember(1, Name = "taskInfos", DataFormat = DataFormat.Default)]
        public List<MTaskInfo> taskInfos
        {
            get { return _taskInfos; }
        }

        public override int _msgid()
        {
            return 2402;
        }
    }
}
