/*
 * Carries an optional bool result (field 1) and an optional int wheelId (field 2) and reports
 * message id 1709; nullable backing fields let resultSpecified and wheelIdSpecified report what
 * was sent.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Result of a luck wheel draw: the slot it stopped on, counted from 1.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCLuckWheelDraw")]
    public class SCLuckWheelDraw : MsgBase
    {
        private bool? _result;
        private int? _wheelId;

        public SCLuckWheelDraw()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "result", DataFormat = DataFormat.Default)]
        public bool result
        {
            // False when result is absent, the same reading as a failed draw, unless
            // resultSpecified is checked.
            get { return _result ?? default(bool); }
            set { _result = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool resultSpecified
        {
            get { return _result != null; }
            set { if (value == (_result == null)) _result = value ? result : (bool?)null; }
        }

        private bool ShouldSerializeresult() { return resultSpecified; }

        private void Resetresult() { resultSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "wheelId", DataFormat = DataFormat.TwosComplement)]
        public int wheelId
        {
            // Reads 0 when absent, below the first slot, so 0 marks a missing wheelId rather than
            // a slot.
            get { return _wheelId ?? default(int); }
            set { _wheelId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool wheelIdSpecified
        {
            get { return _wheelId != null; }
            // Only a change of state acts: true on an absent wheelId stores 0, and false on a
            // present one clears it.
            set { if (value == (_wheelId == null)) _wheelId = value ? wheelId : (int?)null; }
        }

        private bool ShouldSerializewheelId() { return wheelIdSpecified; }

        private void ResetwheelId() { wheelIdSpecified = false; }

        public override int _msgid()
        {
            return 1709;
        }
    }
}
