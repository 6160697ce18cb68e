/*
 * Wraps one optional bool in protobuf field 1, tracking whether it was sent apart from its value,
 * and reports message id 2203.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Whether the player already answered the rating request.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCEvaluation")]
    public class SCEvaluation : MsgBase
    {
        /// <summary>
        /// Nullable so that an absent flag (null) is told apart from a sent false.
        /// </summary>
        private bool? _flag;

        public SCEvaluation()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "flag", DataFormat = DataFormat.Default)]
        public bool flag
        {
            get { return _flag ?? default(bool); }
            set { _flag = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool flagSpecified
        {
            get { return _flag != null; }
            // Acts only when the requested state differs from the current one: true on an absent
            // flag stores false, and false clears it to null.
            set { if (value == (_flag == null)) _flag = value ? flag : (bool?)null; }
        }

        private bool ShouldSerializeflag() { return flagSpecified; }

        private void Resetflag() { flagSpecified = false; }

        public override int _msgid()
        {
            return 2203;
        }
    }
}
