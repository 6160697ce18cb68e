/*
 * Carries an optional bool result (field 1) and an optional string targetId (field 2) and reports
 * message id 1206; each is stored nullable so an unsent value differs from false or an empty
 * string.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Result of putting a bounty on a player.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCLaunchWanted")]
    public class SCLaunchWanted : MsgBase
    {
        private bool? _result;
        private string _targetId;

        public SCLaunchWanted()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "result", DataFormat = DataFormat.Default)]
        public bool result
        {
            // False when result is absent, so read resultSpecified before treating false as a
            // failure.
            get { return this._result ?? default(bool); }
            set { this._result = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool resultSpecified
        {
            get { return this._result != null; }
            set { if (value == (this._result == null)) this._result = value ? this.result : (bool?)null; }
        }

        private bool ShouldSerializeresult() { return resultSpecified; }

        private void Resetresult() { resultSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "targetId", DataFormat = DataFormat.Default)]
        public string targetId
        {
            // Never null: an absent targetId reads as "", while targetIdSpecified stays false.
            get { return this._targetId ?? ""; }
            set { this._targetId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool targetIdSpecified
        {
            get { return this._targetId != null; }
            // Example: with targetId absent, setting this true stores "" and makes field 2
            // present; setting it false on a present id drops it to null.
            set { if (value == (this._targetId == null)) this._targetId = value ? this.targetId : (string)null; }
        }

        private bool ShouldSerializetargetId() { return targetIdSpecified; }

        private void ResettargetId() { targetIdSpecified = false; }

        public override int _msgid()
        {
            return 1206;
        }
    }
}
