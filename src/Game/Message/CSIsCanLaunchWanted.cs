/*
 * Names one target player by a string targetId, sent as protobuf field 1 only once the backing
 * field is non-null.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Asks whether a bounty may be put on a player.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSIsCanLaunchWanted")]
    public class CSIsCanLaunchWanted : MsgBase
    {
        private string _targetId;

        public CSIsCanLaunchWanted()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "targetId", DataFormat = DataFormat.Default)]
        public string targetId
        {
            get { return this._targetId ?? ""; }
            set { this._targetId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool targetIdSpecified
        {
            get { return this._targetId != null; }
            // Changes state only when the flag flips. True on an unset target stores "", so an
            // empty string is sent. False drops any target, and ShouldSerializetargetId then
            // returns false.
            set { if (value == (this._targetId == null)) this._targetId = value ? this.targetId : (string)null; }
        }

        private bool ShouldSerializetargetId() { return targetIdSpecified; }

        private void ResettargetId() { targetIdSpecified = false; }

        public override int _msgid()
        {
            return 1208;
        }
    }
}
