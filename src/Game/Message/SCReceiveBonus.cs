/*
 * Reports the outcome of a login bonus claim as an optional flag and an optional id. Each is kept
 * in a nullable field so that absent differs from false or 0. Getters fall back to those defaults,
 * and the Specified, ShouldSerialize and Reset members share one presence test.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Result of claiming a login bonus.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCReceiveBonus")]
    public class SCReceiveBonus : MsgBase
    {
        /// <summary>
        /// Null when no result arrived. The getter then reads false, indistinguishable from a
        /// refused claim without resultSpecified.
        /// </summary>
        private bool? _result;
        private int? _bonusId;

        public SCReceiveBonus()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "result", DataFormat = DataFormat.Default)]
        public bool result
        {
            get { return _result ?? default(bool); }
            set { _result = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool resultSpecified
        {
            get { return _result != null; }
            // Turning presence on while absent stores false, so a result made present this way
            // reads as failure.
            set { if (value == (_result == null)) _result = value ? result : (bool?)null; }
        }

        private bool ShouldSerializeresult() { return resultSpecified; }

        private void Resetresult() { resultSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "bonusId", DataFormat = DataFormat.TwosComplement)]
        public int bonusId
        {
            // Falls back to 0 when absent, so a 0 id only counts as sent if bonusIdSpecified is
            // true.
            get { return _bonusId ?? default(int); }
            set { _bonusId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool bonusIdSpecified
        {
            get { return _bonusId != null; }
            set { if (value == (_bonusId == null)) _bonusId = value ? bonusId : (int?)null; }
        }

        private bool ShouldSerializebonusId() { return bonusIdSpecified; }

        private void ResetbonusId() { bonusIdSpecified = false; }

        public override int _msgid()
        {
            // Returns the same constant on every call.
            return 1804;
        }
    }
}
