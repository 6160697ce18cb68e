/*
 * Carries one optional day count in a nullable int, so that a sent 0 differs from nothing sent.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The offline bonus: how many days the player stayed away.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCOfflineBonus")]
    public class SCOfflineBonus : MsgBase
    {
        private int? _offlineDays;

        public SCOfflineBonus()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "offlineDays", DataFormat = DataFormat.TwosComplement)]
        public int offlineDays
        {
            // Falls back to 0 when absent. offlineDaysSpecified separates that from a real 0.
            get { return _offlineDays ?? default(int); }
            set { _offlineDays = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool offlineDaysSpecified
        {
            get { return _offlineDays != null; }
            // Turning presence on while absent stores 0. Turning it off clears any count.
            set { if (value == (_offlineDays == null)) _offlineDays = value ? offlineDays : (int?)null; }
        }

        private bool ShouldSerializeofflineDays() { return offlineDaysSpecified; }

        private void ResetofflineDays() { offlineDaysSpecified = false; }

        public override int _msgid()
        {
            // Returns the same constant on every call.
            return 2102;
        }
    }
}
