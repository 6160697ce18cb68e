using System;
#if Handheld || UNITY_EDITOR
using System.ComponentModel;
#endif
using ProtoBuf;

namespace Assets.Scripts.Game.Template
{
    [global::System.Serializable, ProtoContract(Name = @"RequestActivityRewardTemplete")]
    public partial class RequestActivityRewardTemplete : global::ProtoBuf.IExtensible
    {
        private int _id;
        private int _requestCount;
        private int _rewardType1 = default(int);
        private int _rewardCount1 = default(int);
        private int _rewardIcon = default(int);
        private int _rewardType2 = default(int);
        private int _rewardCount2 = default(int);
        private int _rewardIcon2 = default(int);
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"requestCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int requestCount
        {
            get { return _requestCount; }
            set { _requestCount = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"rewardType1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rewardType1
        {
            get { return _rewardType1; }
            set { _rewardType1 = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"rewardCount1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rewardCount1
        {
            get { return _rewardCount1; }
            set { _rewardCount1 = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"rewardIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rewardIcon
        {
            get { return _rewardIcon; }
            set { _rewardIcon = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"rewardType2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rewardType2
        {
            get { return _rewardType2; }
            set { _rewardType2 = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"rewardCount2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rewardCount2
        {
            get { return _rewardCount2; }
            set { _rewardCount2 = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"rewardIcon2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int rewardIcon2
        {
            get { return _rewardIcon2; }
            set { _rewardIcon2 = value; }
        }

        #region IExtensible
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }

}
