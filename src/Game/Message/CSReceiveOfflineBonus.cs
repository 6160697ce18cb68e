/*
 * Request holding one optional bonusId, reported as message id 2103. bonusIdSpecified and
 * ShouldSerializebonusId both follow whether the nullable field is non-null, so protobuf-net
 * writes field 1 only after bonusId has been assigned.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Claims the offline bonus; the reply is SCReceiveOfflineBonus.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSReceiveOfflineBonus")]
    public class CSReceiveOfflineBonus : MsgBase
    {
        private int? _bonusId;

        public CSReceiveOfflineBonus()
        {
        }

        /// <summary>
        /// Id of the offline bonus template.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "bonusId", DataFormat = DataFormat.TwosComplement)]
        public int bonusId
        {
            // Returns 0 when unset, though nothing is sent for it.
            get { return _bonusId ?? default(int); }
            set { _bonusId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool bonusIdSpecified
        {
            get { return _bonusId != null; }
            // Setting true on an unset field stores 0; setting false drops the value; repeating
            // the current state changes nothing.
            set { if (value == (_bonusId == null)) _bonusId = value ? bonusId : (int?)null; }
        }

        private bool ShouldSerializebonusId() { return bonusIdSpecified; }

        private void ResetbonusId() { bonusIdSpecified = false; }

        public override int _msgid()
        {
            return 2103;
        }
    }
}
