/*
 * Defines a daily task record of ints and strings, and a container holding a list of such records
 * plus one int, all laid out as protobuf messages via protobuf-net. The container's tag 1 repeats
 * the record message, so reading one container yields every record in stream order. Each scalar is
 * optional with a DefaultValue equal to its field initializer. Fields left at zero or at their
 * initial string are absent from the wire and come back at those values when read.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;


namespace Assets.Scripts.Game.Template
{
    [System.Serializable]
    [ProtoContract(Name = "DailyTaskTemplate")]
    public class DailyTaskTemplate : IExtensible
    {
        
        /// <summary>
        /// Tag numbers, not property names, identify fields on the wire. Renaming a property keeps
        /// existing data readable, while renumbering a tag makes old data land in the extension
        /// object instead.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        
        private int _id = 0;

        
        [ProtoMember(2, IsRequired = false, Name = "taskId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int taskId
        {
            get { return _taskId; }
            set { _taskId = value; }
        }
        
        private int _taskId = 0;

        
        /// <summary>
        /// With every int at zero and every string at its initializer, a record writes no fields at
        /// all and is encoded inside the container as a zero-length message.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "triggerType", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int triggerType
        {
            get { return _triggerType; }
            set { _triggerType = value; }
        }
        
        private int _triggerType = 0;

        
        [ProtoMember(4, IsRequired = false, Name = "taskType", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int taskType
        {
            get { return _taskType; }
            set { _taskType = value; }
        }
        
        private int _taskType = 0;

        
        [ProtoMember(5, IsRequired = false, Name = "needStar", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int needStar
        {
            get { return _needStar; }
            set { _needStar = value; }
        }
        
        private int _needStar = 0;

        
        [ProtoMember(6, IsRequired = false, Name = "maxProgress", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int maxProgress
        {
            get { return _maxProgress; }
            set { _maxProgress = value; }
        }
        
        private int _maxProgress = 0;

        
        [ProtoMember(7, IsRequired = false, Name = "rewardType", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int rewardType
        {
            get { return _rewardType; }
            set { _rewardType = value; }
        }
        
        private int _rewardType = 0;

        
        [ProtoMember(8, IsRequired = false, Name = "rewardCount", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int rewardCount
        {
            get { return _rewardCount; }
            set { _rewardCount = value; }
        }
        
        private int _rewardCount = 0;

        
        [ProtoMember(9, IsRequired = false, Name = "refreshRate", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int refreshRate
        {
            get { return _refreshRate; }
            set { _refreshRate = value; }
        }
        
        private int _refreshRate = 0;

        
        /// <summary>
        /// Strings are written length-prefixed in UTF-8. A null assigned here is not written, so
        /// after a round trip the property reads back as its initializer rather than null.
        /// </summary>
        [ProtoMember(10, IsRequired = false, Name = "taskTitle", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string taskTitle
        {
            get { return _taskTitle; }
            set { _taskTitle = value; }
        }
        
        private string _taskTitle = "";

        
        [ProtoMember(11, IsRequired = false, Name = "taskDesc", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string taskDesc
        {
            get { return _taskDesc; }
            set { _taskDesc = value; }
        }
        
        private string _taskDesc = "";

        
        [ProtoMember(12, IsRequired = false, Name = "taskFactorTip", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string taskFactorTip
        {
            get { return _taskFactorTip; }
            set { _taskFactorTip = value; }
        }
        
        private string _taskFactorTip = "";

        
        [ProtoMember(13, IsRequired = false, Name = "taskRewardTip", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string taskRewardTip
        {
            get { return _taskRewardTip; }
            set { _taskRewardTip = value; }
        }
        
        private string _taskRewardTip = "";

        
        /// <summary>
        /// Like the other ints, an unset jumpId and one set to 0 encode the same way, so a reader
        /// cannot tell them apart.
        /// </summary>
        [ProtoMember(14, IsRequired = false, Name = "jumpId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int jumpId
        {
            get { return _jumpId; }
            set { _jumpId = value; }
        }
        
        private int _jumpId = 0;

        /// <summary>
        /// Receives fields from tags this record does not declare, so they survive when the record
        /// is written back.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Creates the extension store on demand only when createIfMissing is true; otherwise it
        /// returns the current one, which may be null.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Container message: one instance carries the full list of daily task records read from a
    /// stream.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "DailyTask")]
    public class DailyTask : IExtensible
    {
        /// <summary>
        /// No setter, so protobuf-net appends decoded records to this list. Merging into an
        /// instance that already holds records adds the new ones after the old.
        /// </summary>
        [ProtoMember(1, Name = "dailyTaskTemplate", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<DailyTaskTemplate> dailyTaskTemplate
        {
            get { return this._dailyTaskTemplate; }
        }
        
        private readonly System.Collections.Generic.List<DailyTaskTemplate> _dailyTaskTemplate = new System.Collections.Generic.List<DailyTaskTemplate>();

        private IExtension extensionObject;

        /// <summary>
        /// Defaults to 1 in both the initializer and the DefaultValue, so a 1 is left off the wire
        /// and restored on read. The two must be changed together.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "sheetIndex", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(1)]
        public int sheetIndex
        {
            get { return _sheetIndex; }
            set { _sheetIndex = value; }
        }

        private int _sheetIndex = 1;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
