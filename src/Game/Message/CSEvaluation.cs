/*
 * Holds one optional int, flag, sent as protobuf field 1 in varint form. When flag was never set,
 * the message goes out with no fields at all.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Reports the answer to the rating request: 1 rated, 0 closed.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSEvaluation")]
    public class CSEvaluation : MsgBase
    {
        private int? _flag;

        public CSEvaluation()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "flag", DataFormat = DataFormat.TwosComplement)]
        public int flag
        {
            get { return _flag ?? default(int); }
            // Any assignment, 0 included, marks flag as specified, so sending 0 needs an explicit
            // set. A fresh instance reads 0 yet writes nothing.
            set { _flag = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool flagSpecified
        {
            get { return _flag != null; }
            set { if (value == (_flag == null)) _flag = value ? flag : (int?)null; }
        }

        private bool ShouldSerializeflag() { return flagSpecified; }

        private void Resetflag() { flagSpecified = false; }

        public override int _msgid()
        {
            return 2202;
        }
    }
}
