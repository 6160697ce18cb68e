using System;
#if Handheld || UNITY_EDITOR
using System.ComponentModel;
#endif
using ProtoBuf;

namespace Assets.Scripts.Game.Template
{
    [global::System.Serializable, ProtoContract(Name = @"LuckWheelRewardTemplate")]
    public partial class LuckWheelRewardTemplate : global::ProtoBuf.IExtensible
    {
        private int _id;
        private int _wheelId;
        private int _rewardType = default(int);
        private int _rewardCount = default(int);
        private float _rate = default(float);
        private int _rewardIcon = default(int);
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"wheelId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int wheelId
        {
            get { return _wheelId; }
            set { _wheelId = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"rewardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rewardType
        {
            get { return _rewardType; }
            set { _rewardType = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"rewardCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rewardCount
        {
            get { return _rewardCount; }
            set { _rewardCount = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"rate", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float rate
        {
            get { return _rate; }
            set { _rate = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"rewardIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rewardIcon
        {
            get { return _rewardIcon; }
            set { _rewardIcon = value; }
        }

        #region IExtensible
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }

}
