/*
 * Carries one optional energy amount in a nullable field, so that 0 sent differs from nothing
 * sent.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The energy given for a watched ad.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCQueryGuanggaoResult")]
    public class SCQueryGuanggaoResult : MsgBase
    {
        private int? _energy;

        public SCQueryGuanggaoResult()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "energy", DataFormat = DataFormat.TwosComplement)]
        public int energy
        {
            // Falls back to 0 when absent. Check energySpecified to tell the two cases apart.
            get { return _energy ?? default(int); }
            set { _energy = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool energySpecified
        {
            get { return _energy != null; }
            // Turning presence on while absent stores 0. Turning it off drops the amount.
            set { if (value == (_energy == null)) _energy = value ? energy : (int?)null; }
        }

        private bool ShouldSerializeenergy() { return energySpecified; }

        private void Resetenergy() { energySpecified = false; }

        public override int _msgid()
        {
            // Returns the same constant on every call.
            return 1010;
        }
    }
}
