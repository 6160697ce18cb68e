/*
 * Request holding one optional type, reported as message id 2003. The nullable field decides both
 * what type reads (0 when unset) and whether protobuf-net writes field 1, via typeSpecified and
 * ShouldSerializetype.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks for one red badge; the reply is SCUpdateRedTips.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSSingleRedTips")]
    public class CSSingleRedTips : MsgBase
    {
        private int? _type;

        public CSSingleRedTips()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "type", DataFormat = DataFormat.TwosComplement)]
        public int type
        {
            get { return _type ?? default(int); }
            set { _type = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool typeSpecified
        {
            get { return _type != null; }
            // Example: on a fresh request, typeSpecified = true makes type 0 and sends it; setting
            // false afterwards removes it.
            set { if (value == (_type == null)) _type = value ? type : (int?)null; }
        }

        private bool ShouldSerializetype() { return typeSpecified; }

        private void Resettype() { typeSpecified = false; }

        public override int _msgid()
        {
            return 2003;
        }
    }
}
