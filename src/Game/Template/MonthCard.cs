/*
 * Models month-card rows as protobuf-net messages holding cardType, days and energy, plus a
 * MonthCard container that lists them with a sheet index defaulting to 1. Rows carry no id field,
 * and nothing here keeps cardType unique across the list.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
namespace Assets.Scripts.Game.Template
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonthCardTemplate")]
    public partial class MonthCardTemplate : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All three ints default to 0 and are skipped on write when 0, so a card with days set to
        /// 0 serializes as if days were never set.
        /// </summary>
        private int _cardType;
        private int _days;
        private int _energy;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"cardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int cardType
        {
            get { return _cardType; }
            set { _cardType = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"days", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int days
        {
            get { return _days; }
            set { _days = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int energy
        {
            get { return _energy; }
            set { _energy = value; }
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"MonthCard")]
    public partial class MonthCard : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// There is no setter, so rows are added through the getter during deserialization, in the
        /// order they appear in the stream.
        /// </summary>
        private readonly global::System.Collections.Generic.List<MonthCardTemplate> _monthCardTemplates = new global::System.Collections.Generic.List<MonthCardTemplate>();
        [global::ProtoBuf.ProtoMember(1, Name=@"monthCardTemplates")]
        public global::System.Collections.Generic.List<MonthCardTemplate> monthCardTemplates
        {
            get { return _monthCardTemplates; }
        }
  
        /// <summary>
        /// Unlike the other members, this property and its wire name start with a capital M. Tag 2
        /// is what identifies it on the wire, so renaming the C# property would not break stored
        /// data.
        /// </summary>
        private int _MonthCardTemplatesSheetIndex = (int)1;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"MonthCardTemplatesSheetIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)1)]
        public int MonthCardTemplatesSheetIndex
        {
            get { return _MonthCardTemplatesSheetIndex; }
            set { _MonthCardTemplatesSheetIndex = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
