using System;
#if Handheld || UNITY_EDITOR
using System.ComponentModel;
#endif
using ProtoBuf;

namespace Assets.Scripts.Game.Template
{
    [global::System.Serializable, ProtoContract(Name = @"PuzzlePieceRewardTemplete")]
    public partial class PuzzlePieceRewardTemplete : global::ProtoBuf.IExtensible
    {
        private int _id = default(int);
        private int _rewardType = default(int);
        private int _count = default(int);
        private int _power = default(int);
        private int _iconId = default(int);
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"rewardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rewardType
        {
            get { return _rewardType; }
            set { _rewardType = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int count
        {
            get { return _count; }
            set { _count = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"power", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int power
        {
            get { return _power; }
            set { _power = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"iconId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int iconId
        {
            get { return _iconId; }
            set { _iconId = value; }
        }
        #region IExtensible
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }

}
