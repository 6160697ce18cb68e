/*
 * Declares protobuf-net contracts: ProblemTemplate is one record with an id and two strings, and
 * Problem holds a list of those records plus a sheet index that defaults to 1. Decoding a Problem
 * appends a ProblemTemplate to baseTmpls for each repeated field-1 entry, in wire order.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Template
{
    // generate from ProblemTemplate
    [global::ProtoBuf.ProtoContract(Name = @"ProblemTemplate")]
    [Serializable]
    public partial class ProblemTemplate : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net uses this parameterless constructor when it creates records.
        /// </summary>
        public ProblemTemplate() { }

        private int _id = default(int);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Both strings start empty to match DefaultValue(""), so empty text is not written and an
        /// absent field reads back empty, not null.
        /// </summary>
        private string _title = string.Empty;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string title
        {
            get { return _title; }
            set { _title = value; }
        }

        private string _content = string.Empty;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"content", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string content
        {
            get { return _content; }
            set { _content = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    // generate from Problem
    [global::ProtoBuf.ProtoContract(Name = @"Problem")]
    [Serializable]
    public partial class Problem : global::ProtoBuf.IExtensible
    {
        public Problem() { }

        /// <summary>
        /// Get-only list: deserializing into an existing Problem adds records after those already
        /// present instead of replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<ProblemTemplate> _baseTmpls = new global::System.Collections.Generic.List<ProblemTemplate>();

        [global::ProtoBuf.ProtoMember(1, Name = @"baseTmpls", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<ProblemTemplate> baseTmpls
        {
            get { return _baseTmpls; }
        }

        /// <summary>
        /// Matches DefaultValue 1: a value of 1 is never written, and a read without field 2 leaves
        /// the 1 from this initializer.
        /// </summary>
        private int _problemSheetIndex = (int)1;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"problemSheetIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute((int)1)]
        public int problemSheetIndex
        {
            get { return _problemSheetIndex; }
            set { _problemSheetIndex = value; }
        }
        /// <summary>
        /// Keeps fields unknown to this contract across a read and a write.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
