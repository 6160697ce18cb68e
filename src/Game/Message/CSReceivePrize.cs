/*
 * Request holding one optional activity type, reported as message id 1705. The nullable field is
 * the only state: type reads it with a fallback of 0, typeSpecified reports whether it holds a
 * value, and ShouldSerializetype gates field 1 on that flag.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Claims an activity prize; the reply is SCReceivePrizeAttackTimes.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSReceivePrize")]
    public class CSReceivePrize : MsgBase
    {
        private int? _type;

        public CSReceivePrize()
        {
        }

        /// <summary>
        /// Activity type of the prize.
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
            // For example, typeSpecified = true on a fresh request sets type to 0 and sends it.
            set { if (value == (_type == null)) _type = value ? type : (int?)null; }
        }

        private bool ShouldSerializetype() { return typeSpecified; }

        private void Resettype() { typeSpecified = false; }

        public override int _msgid()
        {
            return 1705;
        }
    }
}
