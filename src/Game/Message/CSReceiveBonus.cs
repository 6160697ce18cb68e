/*
 * Request holding one optional bonusId, reported as message id 1803. The nullable field records
 * whether bonusId was ever assigned, bonusIdSpecified reads that, and ShouldSerializebonusId lets
 * protobuf-net skip field 1 when it was not.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Claims a login bonus day; the reply is SCReceiveBonus.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSReceiveBonus")]
    public class CSReceiveBonus : MsgBase
    {
        /// <summary>
        /// Null means unset; assigning 0 still counts as set, so 0 is then sent.
        /// </summary>
        private int? _bonusId;

        public CSReceiveBonus()
        {
        }

        /// <summary>
        /// Id of the login bonus template.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "bonusId", DataFormat = DataFormat.TwosComplement)]
        public int bonusId
        {
            get { return _bonusId ?? default(int); }
            set { _bonusId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool bonusIdSpecified
        {
            get { return _bonusId != null; }
            // Only acts when asked for the opposite of the current state: true on an unset field
            // stores 0, false clears it.
            set { if (value == (_bonusId == null)) _bonusId = value ? bonusId : (int?)null; }
        }

        private bool ShouldSerializebonusId() { return bonusIdSpecified; }

        private void ResetbonusId() { bonusIdSpecified = false; }

        public override int _msgid()
        {
            return 1803;
        }
    }
}
