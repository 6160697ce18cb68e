/*
 * Declares a protobuf-net row type that carries an id, a loginType, a day and a single reward type
 * and count, and a LoginBouns container that holds a list of those rows plus a sheetIndex
 * defaulting to 1. Tags 1 to 5 of the row line up with LoginBonusTemplate's, so each type can read
 * the other's common fields.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
namespace Assets.Scripts.Game.Template
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginBounsTemplate")]
    public partial class LoginBounsTemplate : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// All five ints start at 0 to match their DefaultValue, so zero fields are left out of the
        /// stream and are restored by these initializers on read.
        /// </summary>
        private int _id;
        private int _loginType;
        private int _day;
        private int _rewardType;
        private int _rewardCount;
        /// <summary>
        /// Keeps fields with tags not declared here, such as the extra tag of a wider row, so they
        /// are written back out unchanged.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        
        /// <summary>
        /// Signed ints use varint encoding: small non-negative values take one or two bytes, and
        /// negative values take ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"loginType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int loginType
        {
            get { return _loginType; }
            set { _loginType = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"day", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int day
        {
            get { return _day; }
            set { _day = value; }
        }
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"rewardType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int rewardType
        {
            get { return _rewardType; }
            set { _rewardType = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"rewardCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int rewardCount
        {
            get { return _rewardCount; }
            set { _rewardCount = value; }
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginBouns")]
    public partial class LoginBouns : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// There is no setter, so deserialization adds rows to this same list through the getter,
        /// one per tag-1 entry, in stream order.
        /// </summary>
        private readonly global::System.Collections.Generic.List<LoginBounsTemplate> _loginBounsTemps = new global::System.Collections.Generic.List<LoginBounsTemplate>();
        [global::ProtoBuf.ProtoMember(1, Name=@"loginBounsTemps")]
        public global::System.Collections.Generic.List<LoginBounsTemplate> loginBounsTemps
        {
            get { return _loginBounsTemps; }
        }
  
        /// <summary>
        /// The initializer and DefaultValue are both 1. A value of 1 is never written, so the two
        /// must always change together.
        /// </summary>
        private int _sheetIndex = (int)1;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sheetIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)1)]
        public int sheetIndex
        {
            get { return _sheetIndex; }
            set { _sheetIndex = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
