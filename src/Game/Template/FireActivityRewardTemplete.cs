using System;
#if Handheld || UNITY_EDITOR
using System.ComponentModel;
#endif
using ProtoBuf;

namespace Assets.Scripts.Game.Template
{
    [global::System.Serializable, ProtoContract(Name = @"FireActivityRewardTemplete")]
    public partial class FireActivityRewardTemplete : global::ProtoBuf.IExtensible
    {
        private int _id;
        private int _activityType;
        private int _rankBottomLimit = default(int);
        private int _rankTopLimit = default(int);
        private int _energy = default(int);
        private int _gold = default(int);
        private int _titleId;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"activityType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int activityType
        {
            get { return _activityType; }
            set { _activityType = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"rankBottomLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rankBottomLimit
        {
            get { return _rankBottomLimit; }
            set { _rankBottomLimit = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"rankTopLimit", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rankTopLimit
        {
            get { return _rankTopLimit; }
            set { _rankTopLimit = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"energy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int energy
        {
            get { return _energy; }
            set { _energy = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int gold
        {
            get { return _gold; }
            set { _gold = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int titleId
        {
            get { return _titleId; }
            set { _titleId = value; }
        }
        #region IExtensible
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }

}
