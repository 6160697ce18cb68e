/*
 * Holds one optional int, finishedId, as protobuf field 1. The nullable backing field decides,
 * through ShouldSerializefinishedId, whether it is written.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Reports a whole guide as done.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSNewbieFinishId")]
    public class CSNewbieFinishId : MsgBase
    {
        private int? _finishedId;

        public CSNewbieFinishId()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "finishedId", DataFormat = DataFormat.TwosComplement)]
        public int finishedId
        {
            get { return _finishedId ?? default(int); }
            // Any assignment marks the field as present, 0 included. A guide id of 0 is therefore
            // sent only when assigned, not when left at the default.
            set { _finishedId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool finishedIdSpecified
        {
            get { return _finishedId != null; }
            set { if (value == (_finishedId == null)) _finishedId = value ? finishedId : (int?)null; }
        }

        private bool ShouldSerializefinishedId() { return finishedIdSpecified; }

        private void ResetfinishedId() { finishedIdSpecified = false; }

        public override int _msgid()
        {
            return 1904;
        }
    }
}
