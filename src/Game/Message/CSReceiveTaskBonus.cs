/*
 * Request holding one optional taskId, reported as message id 2403; field 1 is written only once
 * taskId has been assigned, as tracked by the nullable backing field.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Claims a daily task's reward; the reply is SCReceiveTaskBonus.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSReceiveTaskBonus")]
    public class CSReceiveTaskBonus : MsgBase
    {
        private int? _taskId;

        public CSReceiveTaskBonus()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "taskId", DataFormat = DataFormat.TwosComplement)]
        public int taskId
        {
            // Reads 0 when unset, so check taskIdSpecified to tell a missing id from an id of 0.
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

        /// <summary>
        /// Clears taskId so it is no longer sent.
        /// </summary>
        private void ResettaskId() { taskIdSpecified = false; }

        public override int _msgid()
        {
            return 2403;
        }
    }
}
