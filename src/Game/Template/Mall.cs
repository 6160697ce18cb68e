/*
 * Describes mall entries as protobuf-net messages. MallTemplate holds one entry's text fields, two
 * float prices, a mallType and a func code with five generic int parameters, and the Mall
 * container keeps the list of entries together with mallTemplatesSheetIndex, which defaults to 1.
 * Nothing here interprets func or the para values; they are carried as raw ints. Each member's tag
 * number is its identity on the wire, and any value equal to its DefaultValue is skipped when
 * writing.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
namespace Assets.Scripts.Game.Template
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MallTemplate")]
    public partial class MallTemplate : global::ProtoBuf.IExtensible
    {
        private int _id;
        /// <summary>
        /// String fields start as string.Empty rather than null, matching DefaultValue(""). An
        /// absent tag therefore reads back as an empty string, and an empty string is not written.
        /// </summary>
        private string _chargeLevel = string.Empty;
        private string _iconId = string.Empty;
        private string _platForm = string.Empty;
        private string _langType = string.Empty;
        /// <summary>
        /// default(float) is 0, so a price of 0 is omitted. Nonzero prices are written as 4-byte
        /// fixed32 values because of FixedSize.
        /// </summary>
        private float _primeCostRMB = default(float);
        private float _costRMB = default(float);
        private string _title = string.Empty;
        private string _desc = string.Empty;
        /// <summary>
        /// mallType, func, para1 to para5 and lack are plain ints that default to 0. On read, a
        /// zero parameter cannot be told apart from one that was never set.
        /// </summary>
        private int _mallType;
        private int _func;
        private int _para1;
        private int _para2;
        private int _para3;
        private int _para4;
        private int _para5;
        private string _remark = string.Empty;
        private int _lack;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// chargeLevel is stored as text even though it sits next to numeric fields; this class
        /// does no parsing or comparison of it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"chargeLevel", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string chargeLevel
        {
            get { return _chargeLevel; }
            set { _chargeLevel = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"iconId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string iconId
        {
            get { return _iconId; }
            set { _iconId = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"platForm", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string platForm
        {
            get { return _platForm; }
            set { _platForm = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"langType", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string langType
        {
            get { return _langType; }
            set { _langType = value; }
        }
        /// <summary>
        /// primeCostRMB and costRMB are independent values, and nothing here requires costRMB to be
        /// at or below primeCostRMB.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"primeCostRMB", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float primeCostRMB
        {
            get { return _primeCostRMB; }
            set { _primeCostRMB = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"costRMB", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [DefaultValue(default(float))]
        public float costRMB
        {
            get { return _costRMB; }
            set { _costRMB = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }
        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"mallType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int mallType
        {
            get { return _mallType; }
            set { _mallType = value; }
        }
        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"func", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int func
        {
            get { return _func; }
            set { _func = value; }
        }
        /// <summary>
        /// The five para slots use tags 12 to 16 in order. Renumbering them would break entries
        /// already serialized with the old tags.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"para1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int para1
        {
            get { return _para1; }
            set { _para1 = value; }
        }
        [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"para2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int para2
        {
            get { return _para2; }
            set { _para2 = value; }
        }
        [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"para3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int para3
        {
            get { return _para3; }
            set { _para3 = value; }
        }
        [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"para4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int para4
        {
            get { return _para4; }
            set { _para4 = value; }
        }
        [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"para5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int para5
        {
            get { return _para5; }
            set { _para5 = value; }
        }
        /// <summary>
        /// remark is serialized like the other strings, so it adds to the payload size whenever it
        /// is non-empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"remark", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string remark
        {
            get { return _remark; }
            set { _remark = value; }
        }
        /// <summary>
        /// Tag 18 is the highest tag in this message. A new field needs an unused tag, such as one
        /// above 18, and must never reuse an existing one.
        /// </summary>
        [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"lack", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int lack
        {
            get { return _lack; }
            set { _lack = value; }
        }
        
        /// <summary>
        /// Explicit IExtensible hook: unknown tags found while reading an entry are kept in
        /// extensionObject, which is created only on demand.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Mall")]
    public partial class Mall : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Getter-only list. protobuf-net adds each tag-1 MallTemplate to this instance while
        /// reading, so the list is never null but is empty when no entries were stored.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MallTemplate> _mallTemplates = new global::System.Collections.Generic.List<MallTemplate>();
        [global::ProtoBuf.ProtoMember(1, Name=@"mallTemplates")]
        public global::System.Collections.Generic.List<MallTemplate> mallTemplates
        {
            get { return _mallTemplates; }
        }
  
        /// <summary>
        /// Initialized to 1 to agree with DefaultValue(1). A value of 1 is left off the wire and is
        /// restored from this initializer on read.
        /// </summary>
        private int _mallTemplatesSheetIndex = (int)1;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"mallTemplatesSheetIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)1)]
        public int mallTemplatesSheetIndex
        {
            get { return _mallTemplatesSheetIndex; }
            set { _mallTemplatesSheetIndex = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
