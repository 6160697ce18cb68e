/*
 * Sends two optional ints, curId as field 1 and curStep as field 2, each with its own nullable
 * backing field and Specified flag. They are written independently, so setting only one sends only
 * that one.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Reports a tutorial step as done.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSNewbieFinishStep")]
    public class CSNewbieFinishStep : MsgBase
    {
        private int? _curId;
        /// <summary>
        /// Kept apart from _curId so a step can be omitted or cleared without touching the id.
        /// </summary>
        private int? _curStep;

        public CSNewbieFinishStep()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "curId", DataFormat = DataFormat.TwosComplement)]
        public int curId
        {
            get { return _curId ?? default(int); }
            set { _curId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool curIdSpecified
        {
            get { return _curId != null; }
            set { if (value == (_curId == null)) _curId = value ? curId : (int?)null; }
        }

        private bool ShouldSerializecurId() { return curIdSpecified; }

        private void ResetcurId() { curIdSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "curStep", DataFormat = DataFormat.TwosComplement)]
        public int curStep
        {
            get { return _curStep ?? default(int); }
            set { _curStep = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool curStepSpecified
        {
            get { return _curStep != null; }
            // Example: setting curStep = 4 and then curStepSpecified = false nulls the field.
            // curStep then reads 0, and only curId, if set, is written.
            set { if (value == (_curStep == null)) _curStep = value ? curStep : (int?)null; }
        }

        private bool ShouldSerializecurStep() { return curStepSpecified; }

        private void ResetcurStep() { curStepSpecified = false; }

        public override int _msgid()
        {
            return 1903;
        }
    }
}
