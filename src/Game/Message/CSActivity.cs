using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks for one activity's data by type; the reply is that activity's own message.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSActivity")]
    public class CSActivity : MsgBase
    {
        private int? _type;

        public CSActivity()
        {
        }

        /// <summary>
        /// Activity type: 5 invites, 6 puzzle, 15 puzzle reward, and so on.
        /// </summary>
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
            set { if (value == (_type == null)) _type = value ? type : (int?)null; }
        }

        private bool ShouldSerializetype() { return typeSpecified; }

        private void Resettype() { typeSpecified = false; }

        public override int _msgid()
        {
            return 1703;
        }
    }
}
