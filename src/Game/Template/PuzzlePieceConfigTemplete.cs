using System;
#if Handheld || UNITY_EDITOR
using System.ComponentModel;
#endif
using ProtoBuf;

namespace Assets.Scripts.Game.Template
{
    [global::System.Serializable, ProtoContract(Name = @"PuzzlePieceConfigTemplete")]
    public partial class PuzzlePieceConfigTemplete : global::ProtoBuf.IExtensible
    {
        private int _id = default(int);
        private int _minPiece = default(int);
        private int _maxPiece = default(int);
        private int _getFiveNum = default(int);
        private int _minCoin = default(int);
        private int _maxCoin = default(int);
        private int _minEnergy = default(int);
        private int _maxEnergy = default(int);
        private int _iconCoin = default(int);
        private int _iconEnergy = default(int);
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"minPiece", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int minPiece
        {
            get { return _minPiece; }
            set { _minPiece = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"maxPiece", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxPiece
        {
            get { return _maxPiece; }
            set { _maxPiece = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"getFiveNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int getFiveNum
        {
            get { return _getFiveNum; }
            set { _getFiveNum = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"minCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int minCoin
        {
            get { return _minCoin; }
            set { _minCoin = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"maxCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxCoin
        {
            get { return _maxCoin; }
            set { _maxCoin = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"minEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int minEnergy
        {
            get { return _minEnergy; }
            set { _minEnergy = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"maxEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int maxEnergy
        {
            get { return _maxEnergy; }
            set { _maxEnergy = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"iconCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int iconCoin
        {
            get { return _iconCoin; }
            set { _iconCoin = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"iconEnergy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int iconEnergy
        {
            get { return _iconEnergy; }
            set { _iconEnergy = value; }
        }
        #region IExtensible
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }

}
