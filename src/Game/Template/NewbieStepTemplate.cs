/*
 * Defines protobuf-net data contracts: NewbieStepTemplate holds one record of step values, and
 * Newbie groups three lists of records (OpenAnimTemplate, NewbieTemplate and NewbieStepTemplate),
 * each paired with a sheet index. A serializer fills a Newbie by appending decoded records to its
 * get-only lists and setting the scalar fields. Each property only wraps a field, so no validation
 * happens here. Fields on the wire that the contract does not declare are kept through IExtensible
 * rather than dropped.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Template
{
    // generate from NewbieStepTemplate
    [global::ProtoBuf.ProtoContract(Name = @"NewbieStepTemplate")]
    [Serializable]
    public partial class NewbieStepTemplate : global::ProtoBuf.IExtensible
    {
        public NewbieStepTemplate() { }

        /// <summary>
        /// The numbers in the ProtoMember attributes, not the names or the declaration order,
        /// identify each value on the wire, so changing a number breaks data already written.
        /// </summary>
        private int _id = default(int);

        /// <summary>
        /// TwosComplement writes the int as a plain varint: small non-negative values take few
        /// bytes, while any negative value takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// FixedSize stores the float as four raw bytes; with DefaultValue 0, a value of exactly 0
        /// is not written and reads back as 0 from this initializer.
        /// </summary>
        private float _audoEndTime = default(float);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"audoEndTime", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public float audoEndTime
        {
            get { return _audoEndTime; }
            set { _audoEndTime = value; }
        }

        private int _guideType = default(int);

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"guideType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int guideType
        {
            get { return _guideType; }
            set { _guideType = value; }
        }

        /// <summary>
        /// Strings start as string.Empty to match DefaultValue(""), so an empty string is omitted
        /// when written and an absent field reads back empty rather than null.
        /// </summary>
        private string _param1 = string.Empty;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"param1", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string param1
        {
            get { return _param1; }
            set { _param1 = value; }
        }

        private string _param2 = string.Empty;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"param2", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string param2
        {
            get { return _param2; }
            set { _param2 = value; }
        }

        private string _param3 = string.Empty;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"param3", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string param3
        {
            get { return _param3; }
            set { _param3 = value; }
        }

        private string _param4 = string.Empty;

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"param4", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string param4
        {
            get { return _param4; }
            set { _param4 = value; }
        }

        private string _param5 = string.Empty;

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"param5", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string param5
        {
            get { return _param5; }
            set { _param5 = value; }
        }

        private int _messageType = default(int);

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"messageType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int messageType
        {
            get { return _messageType; }
            set { _messageType = value; }
        }

        /// <summary>
        /// With the Default format the bool is written as a varint 0 or 1; false equals the
        /// declared default and is skipped.
        /// </summary>
        private bool _canSkip = default(bool);

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"canSkip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool canSkip
        {
            get { return _canSkip; }
            set { _canSkip = value; }
        }

        private string _otherSteps = string.Empty;

        /// <summary>
        /// This value uses tag 12, not 11; readers match fields by tag, so every producer of this
        /// data must write it under 12.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name = @"otherSteps", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string otherSteps
        {
            get { return _otherSteps; }
            set { _otherSteps = value; }
        }
        /// <summary>
        /// Holds wire fields this contract does not declare, so a read-then-write round trip keeps
        /// them; protobuf-net creates it on demand when createIfMissing is true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }


    // generate from Newbie
    [global::ProtoBuf.ProtoContract(Name = @"Newbie")]
    [Serializable]
    public partial class Newbie : global::ProtoBuf.IExtensible
    {
        public Newbie() { }

        /// <summary>
        /// Get-only and pre-allocated: the deserializer appends each decoded OpenAnimTemplate here,
        /// so merging into an already filled Newbie adds to its contents rather than replacing
        /// them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OpenAnimTemplate> _openTmpls = new global::System.Collections.Generic.List<OpenAnimTemplate>();

        [global::ProtoBuf.ProtoMember(1, Name = @"openTmpls", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<OpenAnimTemplate> openTmpls
        {
            get { return _openTmpls; }
        }

        /// <summary>
        /// The initializer 4 and DefaultValue 4 must stay equal: a value of 4 is not written, and
        /// on read an absent field leaves whatever the constructor set.
        /// </summary>
        private int _openSheetIndex = (int)4;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"openSheetIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute((int)4)]
        public int openSheetIndex
        {
            get { return _openSheetIndex; }
            set { _openSheetIndex = value; }
        }

        private readonly global::System.Collections.Generic.List<NewbieTemplate> _newbieTmpls = new global::System.Collections.Generic.List<NewbieTemplate>();

        [global::ProtoBuf.ProtoMember(3, Name = @"newbieTmpls", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<NewbieTemplate> newbieTmpls
        {
            get { return _newbieTmpls; }
        }

        /// <summary>
        /// Default 5 works like openSheetIndex: writing 5 emits nothing, and reading an absent
        /// field yields 5.
        /// </summary>
        private int _newbieSheetIndex = (int)5;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"newbieSheetIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute((int)5)]
        public int newbieSheetIndex
        {
            get { return _newbieSheetIndex; }
            set { _newbieSheetIndex = value; }
        }

        /// <summary>
        /// Each NewbieStepTemplate record decoded from field 5 is added to this list in wire order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<NewbieStepTemplate> _stepTmpls = new global::System.Collections.Generic.List<NewbieStepTemplate>();

        [global::ProtoBuf.ProtoMember(5, Name = @"stepTmpls", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<NewbieStepTemplate> stepTmpls
        {
            get { return _stepTmpls; }
        }

        /// <summary>
        /// Same pairing as the other indexes, with default 6; changing only one of the two 6s would
        /// make a stored 6 read back as the initializer's value.
        /// </summary>
        private int _stepSheetIndex = (int)6;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"stepSheetIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute((int)6)]
        public int stepSheetIndex
        {
            get { return _stepSheetIndex; }
            set { _stepSheetIndex = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
