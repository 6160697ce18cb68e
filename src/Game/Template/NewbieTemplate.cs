/*
 * Holds one step-sequence row as a protobuf-net message: a triggerType with four int trigger
 * parameters, a repeated list of int steps, and a stepCount that defaults to 12. Every member
 * except steps is omitted from the stream when it equals its DefaultValue.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
namespace Assets.Scripts.Game.Template
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"NewbieTemplate")]
    public partial class NewbieTemplate : global::ProtoBuf.IExtensible
    {
        private int _id;
        /// <summary>
        /// triggerType and the four triggerParam ints default to 0 and are left out of the stream
        /// when they are 0.
        /// </summary>
        private int _triggerType;
        private int _triggerParam1;
        private int _triggerParam2;
        private int _triggerParam3;
        private int _triggerParam4;
        /// <summary>
        /// steps is a repeated field without IsPacked, so each int is written as its own tag-7
        /// entry. On read, the entries are appended to this list in stream order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _steps = new global::System.Collections.Generic.List<int>();
        /// <summary>
        /// stepCount starts at 12 to match DefaultValue(12). It is stored separately and is not
        /// computed from steps.Count, so the two can differ; for example, three steps can sit
        /// alongside a stepCount of 12.
        /// </summary>
        private int _stepCount = (int)12;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"triggerType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int triggerType
        {
            get { return _triggerType; }
            set { _triggerType = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"triggerParam1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int triggerParam1
        {
            get { return _triggerParam1; }
            set { _triggerParam1 = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"triggerParam2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int triggerParam2
        {
            get { return _triggerParam2; }
            set { _triggerParam2 = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"triggerParam3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int triggerParam3
        {
            get { return _triggerParam3; }
            set { _triggerParam3 = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"triggerParam4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int triggerParam4
        {
            get { return _triggerParam4; }
            set { _triggerParam4 = value; }
        }
        [global::ProtoBuf.ProtoMember(7, Name=@"steps", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> steps
        {
            get { return _steps; }
        }
  
        /// <summary>
        /// A stepCount of 12 is skipped on write and rebuilt from the initializer on read, while 0
        /// is written explicitly because it differs from the default.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"stepCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)12)]
        public int stepCount
        {
            get { return _stepCount; }
            set { _stepCount = value; }
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
