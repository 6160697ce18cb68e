/*
 * Carries one optional success flag in a nullable field, so that an absent flag differs from
 * false.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Result of claiming the puzzle reward.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCTreasureFragBonus")]
    public class SCTreasureFragBonus : MsgBase
    {
        private bool? _result;

        public SCTreasureFragBonus()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "result", DataFormat = DataFormat.Default)]
        public bool result
        {
            // Falls back to false when absent. resultSpecified shows whether a flag was actually
            // sent.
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

        public override int _msgid()
        {
            // Returns the same constant on every call.
            return 1727;
        }
    }
}
