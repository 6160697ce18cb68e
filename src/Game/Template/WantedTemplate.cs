/*
 * Declares protobuf-net contracts: WantedTemplate is a flat record of four ints, and Wanted wraps
 * a list of them with a sheet index. Decoding appends one WantedTemplate to wantedTmpls per
 * repeated entry, and the properties do nothing beyond storing their values.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Template
{
    // 悬赏templates
    // generate from WantedTemplate
    [global::ProtoBuf.ProtoContract(Name = @"WantedTemplate")]
    [Serializable]
    public partial class WantedTemplate : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net needs this parameterless constructor to create each record.
        /// </summary>
        public WantedTemplate() { }

        /// <summary>
        /// All four ints use varint encoding under tags 1 to 4; a value of 0 equals the declared
        /// default and is left out of the output.
        /// </summary>
        private int _id = default(int);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _wantedTime = default(int);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"wantedTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int wantedTime
        {
            get { return _wantedTime; }
            set { _wantedTime = value; }
        }

        /// <summary>
        /// Nothing ties attackTimes to attackReward in this class; any relation between them is
        /// left to the code that reads the records.
        /// </summary>
        private int _attackTimes = default(int);

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"attackTimes", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int attackTimes
        {
            get { return _attackTimes; }
            set { _attackTimes = value; }
        }

        private int _attackReward = default(int);

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"attackReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int attackReward
        {
            get { return _attackReward; }
            set { _attackReward = value; }
        }
        /// <summary>
        /// Unknown fields read from the wire are stored here, so rewriting the record keeps them.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    // generate from Wanted
    [global::ProtoBuf.ProtoContract(Name = @"Wanted")]
    [Serializable]
    public partial class Wanted : global::ProtoBuf.IExtensible
    {
        public Wanted() { }

        /// <summary>
        /// Readonly list that the serializer appends to; merging the same bytes twice into one
        /// Wanted doubles its entries.
        /// </summary>
        private readonly global::System.Collections.Generic.List<WantedTemplate> _wantedTmpls = new global::System.Collections.Generic.List<WantedTemplate>();

        [global::ProtoBuf.ProtoMember(1, Name = @"wantedTmpls", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<WantedTemplate> wantedTmpls
        {
            get { return _wantedTmpls; }
        }

        /// <summary>
        /// The initializer and DefaultValue are both 1; keep them equal so that an omitted 1 reads
        /// back as 1.
        /// </summary>
        private int _sheetIndex = (int)1;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"sheetIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute((int)1)]
        public int sheetIndex
        {
            get { return _sheetIndex; }
            set { _sheetIndex = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
