/*
 * Carries one daily task's id, state and progress as optional protobuf-net fields. Each field is a
 * nullable backing value behind a getter that falls back to 0. The Specified, ShouldSerialize and
 * Reset members share that null as the presence flag that serialization reads.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// One daily task: its id, state and progress.
    /// </summary>
    [Serializable, ProtoContract(Name = "MTaskInfo")]
    public class MTaskInfo
    {
        /// <summary>
        /// Null marks a field that was not sent.
        /// </summary>
        private int? _taskId;
        private int? _taskState;
        private int? _process;

        public MTaskInfo()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "taskId", DataFormat = DataFormat.TwosComplement)]
        public int taskId
        {
            get { return _taskId ?? default(int); }
            set { _taskId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool taskIdSpecified
        {
            get { return _taskId != null; }
            set { if (value == (_taskId == null)) _taskId = value ? taskId : (int?)null; }
        }

        private bool ShouldSerializetaskId() { return taskIdSpecified; }

        private void ResettaskId() { taskIdSpecified = false; }

        /// <summary>
        /// 0 open, 1 done and claimable, 2 claimed.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "taskState", DataFormat = DataFormat.TwosComplement)]
        public int taskState
        {
            // An absent taskState reads as 0, which by value is the open state above.
            get { return _taskState ?? default(int); }
            set { _taskState = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool taskStateSpecified
        {
            get { return _taskState != null; }
            set { if (value == (_taskState == null)) _taskState = value ? taskState : (int?)null; }
        }

        private bool ShouldSerializetaskState() { return taskStateSpecified; }

        private void ResettaskState() { taskStateSpecified = false; }

        /// <summary>
        /// Progress toward the template's maxProgress.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "process", DataFormat = DataFormat.TwosComplement)]
        public int process
        {
            // An absent progress reads as 0; the getter does not cap the value at any maximum.
            get { return _process ?? default(int); }
            set { _process = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool processSpecified
        {
            get { return _process != null; }
            // Setting true on an absent field stores an explicit 0; setting false clears it.
            set { if (value == (_process == null)) _process = value ? process : (int?)null; }
        }

        private bool ShouldSerializeprocess() { return processSpecified; }

        private void Resetprocess() { processSpecified = false; }
    }
}
