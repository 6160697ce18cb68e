/*
 * Protobuf record pairing an int bonusType in field 1 with a long bonusNumber in field 2. It does
 * not derive from MsgBase and reports no message id. Each field is optional: the nullable backing
 * value decides what the getter returns (0 when unset), what the Specified flag reports, and
 * whether protobuf-net writes the field.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// One reward: its money type and amount.
    /// </summary>
    [Serializable, ProtoContract(Name = "MActivityRechargeBonusInfo")]
    public class MActivityRechargeBonusInfo
    {
        private int? _bonusType;
        /// <summary>
        /// Held as long, so amounts above int.MaxValue (2,147,483,647) fit; the getter returns 0
        /// when unset.
        /// </summary>
        private long? _bonusNumber;

        public MActivityRechargeBonusInfo()
        {
        }

        /// <summary>
        /// Money type of the reward.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "bonusType", DataFormat = DataFormat.TwosComplement)]
        public int bonusType
        {
            get { return _bonusType ?? default(int); }
            set { _bonusType = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool bonusTypeSpecified
        {
            get { return _bonusType != null; }
            set { if (value == (_bonusType == null)) _bonusType = value ? bonusType : (int?)null; }
        }

        private bool ShouldSerializebonusType() { return bonusTypeSpecified; }

        private void ResetbonusType() { bonusTypeSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "bonusNumber", DataFormat = DataFormat.TwosComplement)]
        public long bonusNumber
        {
            get { return _bonusNumber ?? default(long); }
            set { _bonusNumber = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool bonusNumberSpecified
        {
            get { return _bonusNumber != null; }
            // True on an unset amount stores 0 and sends it; false sets it back to null.
            set { if (value == (_bonusNumber == null)) _bonusNumber = value ? bonusNumber : (long?)null; }
        }

        private bool ShouldSerializebonusNumber() { return bonusNumberSpecified; }

        private void ResetbonusNumber() { bonusNumberSpecified = false; }
    }
}
