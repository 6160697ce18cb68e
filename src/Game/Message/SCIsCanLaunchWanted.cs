/*
 * Carries one optional bool, result, in protobuf field 1 and reports message id 1209.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Whether a bounty may be put on the player asked about.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCIsCanLaunchWanted")]
    public class SCIsCanLaunchWanted : MsgBase
    {
        private bool? _result;

        public SCIsCanLaunchWanted()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "result", DataFormat = DataFormat.Default)]
        public bool result
        {
            // An absent result reads as false, the same as a refusal; resultSpecified tells the
            // two apart.
            get { return this._result ?? default(bool); }
            set { this._result = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool resultSpecified
        {
            get { return this._result != null; }
            set { if (value == (this._result == null)) this._result = value ? this.result : (bool?)null; }
        }

        /// <summary>
        /// protobuf-net calls this before writing, so result is sent only if it was assigned or
        /// decoded, whatever its value.
        /// </summary>
        private bool ShouldSerializeresult() { return resultSpecified; }

        private void Resetresult() { resultSpecified = false; }

        public override int _msgid()
        {
            return 1209;
        }
    }
}
