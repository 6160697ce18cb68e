/*
 * Declares protobuf-net contracts: BaseTemplate is a record of an id and three int reward values,
 * WheelTemplate is a larger record mixing ints, a string, a float and a bool, and Wheel holds one
 * list of each plus a sheet index per list. Decoding a Wheel appends records to baseTmpls from
 * field 1 and to wheeloTmpls from field 3. It sets the two indexes from fields 2 and 4 when those
 * fields are present. Each class keeps undeclared wire fields in its own extension slot.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Template
{
    // generate from BaseTemplate
    [global::ProtoBuf.ProtoContract(Name = @"BaseTemplate")]
    [Serializable]
    public partial class BaseTemplate : global::ProtoBuf.IExtensible
    {
        public BaseTemplate() { }

        /// <summary>
        /// BaseTemplate's ints are all varints; zero values are skipped on write because they equal
        /// DefaultValue(default(int)).
        /// </summary>
        private int _id = default(int);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _attackDefReward = default(int);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"attackDefReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int attackDefReward
        {
            get { return _attackDefReward; }
            set { _attackDefReward = value; }
        }

        private int _damageReward = default(int);

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"damageReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int damageReward
        {
            get { return _damageReward; }
            set { _damageReward = value; }
        }

        private int _destroyReward = default(int);

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"destroyReward", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int destroyReward
        {
            get { return _destroyReward; }
            set { _destroyReward = value; }
        }
        /// <summary>
        /// Per-record store for fields this contract lacks, created by protobuf-net only when
        /// needed.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }


    // 转盘
    // generate from WheelTemplate
    [global::ProtoBuf.ProtoContract(Name = @"WheelTemplate")]
    [Serializable]
    public partial class WheelTemplate : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts with every number at 0, desc empty and changeEffect false until the serializer
        /// sets the fields present in the data.
        /// </summary>
        public WheelTemplate() { }

        private int _id = default(int);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// wheelId and mapId are plain ints; this class does no lookup of either.
        /// </summary>
        private int _wheelId = default(int);

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"wheelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int wheelId
        {
            get { return _wheelId; }
            set { _wheelId = value; }
        }

        private int _mapId = default(int);

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int mapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }

        /// <summary>
        /// eventType and rewardType are raw ints; their meaning is decided outside these contracts.
        /// </summary>
        private int _eventType = default(int);

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"eventType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int eventType
        {
            get { return _eventType; }
            set { _eventType = value; }
        }

        /// <summary>
        /// An empty desc equals DefaultValue("") and is not written; reading without field 5 leaves
        /// string.Empty.
        /// </summary>
        private string _desc = string.Empty;

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"desc", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute("")]
        public string desc
        {
            get { return _desc; }
            set { _desc = value; }
        }

        private int _rewardType = default(int);

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"rewardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rewardType
        {
            get { return _rewardType; }
            set { _rewardType = value; }
        }

        /// <summary>
        /// rewardCount has no lower bound here; a negative count would encode as ten varint bytes.
        /// </summary>
        private int _rewardCount = default(int);

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"rewardCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int rewardCount
        {
            get { return _rewardCount; }
            set { _rewardCount = value; }
        }

        /// <summary>
        /// icon is stored as an int, not as a path or a name string.
        /// </summary>
        private int _icon = default(int);

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int icon
        {
            get { return _icon; }
            set { _icon = value; }
        }

        /// <summary>
        /// Unlike the int fields, rate uses FixedSize: four IEEE bytes whatever the value, so 0.25
        /// and 1000.5 cost the same, and exactly 0 is skipped as the default.
        /// </summary>
        private float _rate = default(float);

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"rate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValueAttribute(default(float))]
        public float rate
        {
            get { return _rate; }
            set { _rate = value; }
        }

        private int _goldEffect = default(int);

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"goldEffect", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute(default(int))]
        public int goldEffect
        {
            get { return _goldEffect; }
            set { _goldEffect = value; }
        }

        /// <summary>
        /// A false changeEffect matches the default and is omitted; true is written as the varint
        /// 1.
        /// </summary>
        private bool _changeEffect = default(bool);

        [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name = @"changeEffect", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValueAttribute(default(bool))]
        public bool changeEffect
        {
            get { return _changeEffect; }
            set { _changeEffect = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    // generate from Wheel
    [global::ProtoBuf.ProtoContract(Name = @"Wheel")]
    [Serializable]
    public partial class Wheel : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Constructed with both lists empty and the indexes at 1 and 2.
        /// </summary>
        public Wheel() { }

        /// <summary>
        /// Collects BaseTemplate records from field 1; the list instance never changes, so
        /// references handed out still point at it after a read.
        /// </summary>
        private readonly global::System.Collections.Generic.List<BaseTemplate> _baseTmpls = new global::System.Collections.Generic.List<BaseTemplate>();

        [global::ProtoBuf.ProtoMember(1, Name = @"baseTmpls", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<BaseTemplate> baseTmpls
        {
            get { return _baseTmpls; }
        }

        /// <summary>
        /// baseSheetIndex's initializer and DefaultValue are both 1; changing one alone would make
        /// a stored 1 decode as the other value.
        /// </summary>
        private int _baseSheetIndex = (int)1;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"baseSheetIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute((int)1)]
        public int baseSheetIndex
        {
            get { return _baseSheetIndex; }
            set { _baseSheetIndex = value; }
        }

        /// <summary>
        /// Binary data depends only on tag 3, so the spelling of this property and of its Name
        /// string can change without affecting stored bytes.
        /// </summary>
        private readonly global::System.Collections.Generic.List<WheelTemplate> _wheeloTmpls = new global::System.Collections.Generic.List<WheelTemplate>();

        [global::ProtoBuf.ProtoMember(3, Name = @"wheeloTmpls", DataFormat = ProtoBuf.DataFormat.Default)]
        public List<WheelTemplate> wheeloTmpls
        {
            get { return _wheeloTmpls; }
        }

        /// <summary>
        /// Default 2 follows the same rule as baseSheetIndex: the value 2 is never written, and an
        /// absent field 4 reads back as 2.
        /// </summary>
        private int _wheelSheetIndex = (int)2;

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"wheelSheetIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValueAttribute((int)2)]
        public int wheelSheetIndex
        {
            get { return _wheelSheetIndex; }
            set { _wheelSheetIndex = value; }
        }
        /// <summary>
        /// Holds Wheel-level fields not declared above, so they survive being read and written
        /// again.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
