using System;
#if Handheld || UNITY_EDITOR
using System.ComponentModel;
#endif
using ProtoBuf;

namespace Assets.Scripts.Game.Template
{
    [global::System.Serializable, ProtoContract(Name = @"PuzzlePieceIconTemplete")]
    public partial class PuzzlePieceIconTemplete : global::ProtoBuf.IExtensible
    {
        private int _id;
        private int _icon1 = default(int);
        private int _icon2 = default(int);
        private int _icon3 = default(int);
        private int _icon4 = default(int);
        private int _icon5 = default(int);
        private int _icon6;
        private int _icon7 = default(int);
        private int _icon8 = default(int);
        private int _icon9 = default(int);
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"icon1", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int icon1
        {
            get { return _icon1; }
            set { _icon1 = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"icon2", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int icon2
        {
            get { return _icon2; }
            set { _icon2 = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"icon3", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int icon3
        {
            get { return _icon3; }
            set { _icon3 = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name = @"icon4", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int icon4
        {
            get { return _icon4; }
            set { _icon4 = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name = @"icon5", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int icon5
        {
            get { return _icon5; }
            set { _icon5 = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name = @"icon6", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int icon6
        {
            get { return _icon6; }
            set { _icon6 = value; }
        }

        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name = @"icon7", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int icon7
        {
            get { return _icon7; }
            set { _icon7 = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name = @"icon8", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int icon8
        {
            get { return _icon8; }
            set { _icon8 = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name = @"icon9", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int icon9
        {
            get { return _icon9; }
            set { _icon9 = value; }
        }

        #region IExtensible
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
        #endregion
    }

}
