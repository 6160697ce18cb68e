/*
 * Reports the outcome of a task reward claim as an optional flag and an optional task id. Both use
 * nullable fields so that absent differs from false or 0. Getters fall back to those defaults, and
 * the Specified, ShouldSerialize and Reset members all rest on the same null test.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Result of claiming a task reward.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCReceiveTaskBonus")]
    public class SCReceiveTaskBonus : MsgBase
    {
        /// <summary>
        /// Null when no result arrived. The getter then reads false, like an explicit failure.
        /// </summary>
        private bool? _result;
        private int? _taskId;

        public SCReceiveTaskBonus()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "result", DataFormat = DataFormat.Default)]
        public bool result
        {
            get { return _result ?? default(bool); }
            set { _result = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool resultSpecified
        {
            get { return _result != null; }
            // Turning presence on while absent stores false. Turning it off clears whatever was
            // stored.
            set { if (value == (_result == null)) _result = value ? result : (bool?)null; }
        }

        private bool ShouldSerializeresult() { return resultSpecified; }

        private void Resetresult() { resultSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "taskId", DataFormat = DataFormat.TwosComplement)]
        public int taskId
        {
            // Falls back to 0 when absent. taskIdSpecified shows whether an id was really sent.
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

        public override int _msgid()
        {
            // Returns the same constant on every call.
            return 2404;
        }
    }
}
