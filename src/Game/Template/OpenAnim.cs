/*
 * Defines nested protobuf-net messages. OpenAnimTemplate holds an id, a repeated list of
 * OpenAnimTaskTemplate entries and an openSheetIndex defaulting to 4, and each task entry carries
 * three strings: tip, pos and delay. Tasks are written as embedded messages under tag 2 of their
 * parent, in list order.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
namespace Assets.Scripts.Game.Template
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpenAnimTemplate")]
    public partial class OpenAnimTemplate : global::ProtoBuf.IExtensible
    {
        private int _id;
        /// <summary>
        /// Getter-only list. Each embedded tag-2 message is read into a new OpenAnimTaskTemplate
        /// and added here, so the order of tasks in the stream becomes the order of the list.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OpenAnimTaskTemplate> _taskTempls = new global::System.Collections.Generic.List<OpenAnimTaskTemplate>();
  
        /// <summary>
        /// Defaults to 4, matching DefaultValue(4). An openSheetIndex of 4 is not written, and an
        /// absent tag 3 reads back as 4.
        /// </summary>
        private int _openSheetIndex = (int)4;
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, Name=@"taskTempls")]
        public global::System.Collections.Generic.List<OpenAnimTaskTemplate> taskTempls
        {
            get { return _taskTempls; }
        }
  
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"openSheetIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)4)]
        public int openSheetIndex
        {
            get { return _openSheetIndex; }
            set { _openSheetIndex = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OpenAnimTaskTemplate")]
    public partial class OpenAnimTaskTemplate : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All three task fields start as empty strings, so a missing tag reads back as "" rather
        /// than null. pos and delay are kept as text, and this class does no parsing, so whatever
        /// format they hold is passed through unchanged.
        /// </summary>
        private string _tip = string.Empty;
        private string _pos = string.Empty;
        private string _delay = string.Empty;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"tip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string tip
        {
            get { return _tip; }
            set { _tip = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"delay", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [DefaultValue("")]
        public string delay
        {
            get { return _delay; }
            set { _delay = value; }
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
