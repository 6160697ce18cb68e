/*
 * Declares protobuf-net contracts for pet data: PetConfigTemplate and PetTemplate are flat records
 * of ints and strings, and Pet holds a list of each alongside a sheet index per list. Decoding a
 * Pet fills both get-only lists with one record per repeated entry, in wire order. The index
 * fields keep their initial values of 1 and 2 unless the stream carries other values. Properties
 * only read and write their backing fields, and each class keeps unknown fields through its
 * IExtensible slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Template
{
    // generate from PetConfigTemplate
    [global::ProtoBuf.ProtoContract(Name = @"PetConfigTemplate")]
    [Serializable]
    public partial class PetConfigTemplate : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The parameterless constructor lets protobuf-net create instances before assigning
        /// decoded fields; all fields start at their declared defaults.
        /// </summary>
        public PetConfigTemplate() { }

        /// <summary>
        /// Every int here uses TwosComplement, a standard varint: 0 costs nothing because it
        /// matches DefaultValue and is skipped, while negative values take ten bytes.
        /// </summary>
        private int _id = default(int);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _wheelExp = default(int);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"wheelExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int wheelExp
        {
            get { return _wheelExp; }
            set { _wheelExp = value; }
        }

        private int _loveExp = default(int);

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"loveExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int loveExp
        {
            get { return _loveExp; }
            set { _loveExp = value; }
        }

        /// <summary>
        /// Stored as a plain int; this class enforces no unit or range on it.
        /// </summary>
        private int _petAddTime = default(int);

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"petAddTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int petAddTime
        {
            get { return _petAddTime; }
            set { _petAddTime = value; }
        }

        private int _eggIslandId = default(int);

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"eggIslandId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int eggIslandId
        {
            get { return _eggIslandId; }
            set { _eggIslandId = value; }
        }

        /// <summary>
        /// Starts as string.Empty to match DefaultValue(""). The setter accepts null, which is then
        /// not written, so a round trip turns null into the empty initializer.
        /// </summary>
        private string _eggDes = string.Empty;

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"eggDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string eggDes
        {
            get { return _eggDes; }
            set { _eggDes = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    // generate from PetTemplate
    [global::ProtoBuf.ProtoContract(Name = @"PetTemplate")]
    [Serializable]
    public partial class PetTemplate : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// As with PetConfigTemplate, construction leaves every number at 0 and every string empty
        /// until the serializer assigns the fields present in the data.
        /// </summary>
        public PetTemplate() { }

        /// <summary>
        /// Field numbers 1 to 10 run without gaps here; each must stay as it is for stored data to
        /// decode into the same properties.
        /// </summary>
        private int _id = default(int);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _petId = default(int);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"petId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int petId
        {
            get { return _petId; }
            set { _petId = value; }
        }

        /// <summary>
        /// Written as length-prefixed UTF-8; an empty name is not written and reads back as
        /// string.Empty.
        /// </summary>
        private string _petName = string.Empty;

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"petName", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string petName
        {
            get { return _petName; }
            set { _petName = value; }
        }

        private int _petLv = default(int);

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"petLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int petLv
        {
            get { return _petLv; }
            set { _petLv = value; }
        }

        private int _upExp = default(int);

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"upExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int upExp
        {
            get { return _upExp; }
            set { _upExp = value; }
        }

        /// <summary>
        /// Kept as a raw int; this class defines no mapping from the number to any behaviour.
        /// </summary>
        private int _skillType = default(int);

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"skillType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int skillType
        {
            get { return _skillType; }
            set { _skillType = value; }
        }

        private string _skillDes = string.Empty;

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"skillDes", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string skillDes
        {
            get { return _skillDes; }
            set { _skillDes = value; }
        }

        private int _skillPower = default(int);

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"skillPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int skillPower
        {
            get { return _skillPower; }
            set { _skillPower = value; }
        }

        /// <summary>
        /// Only the number 9 identifies this value in binary data, so renaming the property or its
        /// Name string does not change the stored bytes.
        /// </summary>
        private int _skinID = default(int);

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"skinID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int skinID
        {
            get { return _skinID; }
            set { _skinID = value; }
        }

        private int _getPetIslandId = default(int);

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"getPetIslandId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int getPetIslandId
        {
            get { return _getPetIslandId; }
            set { _getPetIslandId = value; }
        }
        /// <summary>
        /// Store for undeclared fields, created lazily; protobuf-net fills it during reads and
        /// writes it out again on writes.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    // generate from Pet
    [global::ProtoBuf.ProtoContract(Name = @"Pet")]
    [Serializable]
    public partial class Pet : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// protobuf-net needs this constructor to build a Pet before merging decoded lists into it.
        /// </summary>
        public Pet() { }

        /// <summary>
        /// Pre-allocated and never reassigned, so callers can keep the reference; decoding appends
        /// one PetConfigTemplate for each repeated field-1 entry.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PetConfigTemplate> _petConfigTemplate = new global::System.Collections.Generic.List<PetConfigTemplate>();

        [global::ProtoBuf.ProtoMember(1, Name = @"petConfigTemplate", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PetConfigTemplate> petConfigTemplate
        {
            get { return _petConfigTemplate; }
        }

        /// <summary>
        /// The initializer 1 and DefaultValue 1 agree, so a 1 is omitted when writing and restored
        /// by the constructor when reading.
        /// </summary>
        private int _petConfigTemplateSheetIndex = (int)1;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"petConfigTemplateSheetIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute((int)1)]
        public int petConfigTemplateSheetIndex
        {
            get { return _petConfigTemplateSheetIndex; }
            set { _petConfigTemplateSheetIndex = value; }
        }

        /// <summary>
        /// Collects PetTemplate records from field 3; an empty list writes nothing and reads back
        /// empty, never null.
        /// </summary>
        private readonly global::System.Collections.Generic.List<PetTemplate> _petTemplates = new global::System.Collections.Generic.List<PetTemplate>();

        [global::ProtoBuf.ProtoMember(3, Name = @"petTemplates", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<PetTemplate> petTemplates
        {
            get { return _petTemplates; }
        }

        /// <summary>
        /// Default 2 must likewise match its attribute; if they differed, a stored 2 would decode
        /// as the initializer's value.
        /// </summary>
        private int _petTemplatesSheetIndex = (int)2;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"petTemplatesSheetIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute((int)2)]
        public int petTemplatesSheetIndex
        {
            get { return _petTemplatesSheetIndex; }
            set { _petTemplatesSheetIndex = value; }
        }
        /// <summary>
        /// Separate from each record's own extension slot; this one holds only Pet-level fields not
        /// declared above.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
