/*
 * Defines protobuf-net message contracts for login-bonus rows and offline-bonus rows, and a
 * LoginBonus container that holds a list of each plus one sheet index per list. Login rows carry a
 * loginType, a day and a single reward, while offline rows carry an offLineMin and an offLineMax
 * with two reward slots. Members are identified on the wire by their ProtoMember tag numbers, not
 * their C# names. A member equal to its DefaultValue is not written, so on read it keeps the value
 * from its field initializer.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
namespace Assets.Scripts.Game.Template
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginBonusTemplate")]
    public partial class LoginBonusTemplate : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Each backing field starts at 0, which is the value its DefaultValue names, so a field
        /// skipped on write because it was 0 reads back as 0.
        /// </summary>
        private int _id;
        private int _loginType;
        private int _day;
        private int _rewardType;
        private int _rewardCount;
        private int _rewardIcon;
        /// <summary>
        /// Holds any fields whose tags this class does not declare, so they survive a
        /// read-and-write round trip; it stays null until GetExtensionObject is asked to create it.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        
        /// <summary>
        /// Tag 1 is written as a varint, so a negative id costs ten bytes and an id of 0 is not
        /// written at all.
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
        /// <summary>
        /// Tag 6 is the only tag that LoginBounsTemplate lacks, and tags 1 to 5 match it. A row
        /// written here and read as LoginBounsTemplate therefore keeps rewardIcon only in that
        /// class's extension object.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"rewardIcon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int rewardIcon
        {
            get { return _rewardIcon; }
            set { _rewardIcon = value; }
        }
        
        /// <summary>
        /// protobuf-net calls this. With createIfMissing false it may return null; with true it
        /// creates the store and assigns it back to the field through the ref parameter.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"OfflineBonusTemplate")]
    public partial class OfflineBonusTemplate : global::ProtoBuf.IExtensible
    {
        private int _id;
        private int _offLineMin;
        private int _offLineMax;
        private int _reward1Type;
        private int _reward1Count;
        private int _reward1Icon;
        private int _reward2Type;
        private int _reward2Count;
        private int _reward2Icon;
        private global::ProtoBuf.IExtension extensionObject;
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"offLineMin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int offLineMin
        {
            get { return _offLineMin; }
            set { _offLineMin = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"offLineMax", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int offLineMax
        {
            get { return _offLineMax; }
            set { _offLineMax = value; }
        }
        /// <summary>
        /// Each reward slot is a type, count and icon triple held in flat fields, not in a list. An
        /// unused slot stays 0 in all three fields, and none of them is written.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"reward1Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int reward1Type
        {
            get { return _reward1Type; }
            set { _reward1Type = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"reward1Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int reward1Count
        {
            get { return _reward1Count; }
            set { _reward1Count = value; }
        }
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"reward1Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int reward1Icon
        {
            get { return _reward1Icon; }
            set { _reward1Icon = value; }
        }
        [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"reward2Type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int reward2Type
        {
            get { return _reward2Type; }
            set { _reward2Type = value; }
        }
        [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"reward2Count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int reward2Count
        {
            get { return _reward2Count; }
            set { _reward2Count = value; }
        }
        [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"reward2Icon", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)0)]
        public int reward2Icon
        {
            get { return _reward2Icon; }
            set { _reward2Icon = value; }
        }
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoginBonus")]
    public partial class LoginBonus : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// There is no setter, so protobuf-net fills this one list by adding each tag-1 row through
        /// the getter. Reading into an object that already has rows appends to them instead of
        /// replacing them.
        /// </summary>
        private readonly global::System.Collections.Generic.List<LoginBonusTemplate> _loginBonusTemps = new global::System.Collections.Generic.List<LoginBonusTemplate>();
        [global::ProtoBuf.ProtoMember(1, Name=@"loginBonusTemps")]
        public global::System.Collections.Generic.List<LoginBonusTemplate> loginBonusTemps
        {
            get { return _loginBonusTemps; }
        }
  
        /// <summary>
        /// The initializer and DefaultValue must agree. For example, if this became 0 while
        /// DefaultValue stayed 1, a stored 1 would be skipped on write and read back as 0.
        /// </summary>
        private int _sheetIndex = (int)1;
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"sheetIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)1)]
        public int sheetIndex
        {
            get { return _sheetIndex; }
            set { _sheetIndex = value; }
        }
        /// <summary>
        /// This is the tag-3 list and is filled the same way as loginBonusTemps; nothing here links
        /// an offline row to a login row.
        /// </summary>
        private readonly global::System.Collections.Generic.List<OfflineBonusTemplate> _offlineBonusTemplate = new global::System.Collections.Generic.List<OfflineBonusTemplate>();
        [global::ProtoBuf.ProtoMember(3, Name=@"offlineBonusTemplate")]
        public global::System.Collections.Generic.List<OfflineBonusTemplate> offlineBonusTemplate
        {
            get { return _offlineBonusTemplate; }
        }
  
        /// <summary>
        /// Defaults to 2, where sheetIndex defaults to 1. A stored 2 is omitted and restored from
        /// this initializer, while a 3 is written as tag 4.
        /// </summary>
        private int _sheetOfflineBonusIndex = (int)2;
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"sheetOfflineBonusIndex", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [DefaultValue((int)2)]
        public int sheetOfflineBonusIndex
        {
            get { return _sheetOfflineBonusIndex; }
            set { _sheetOfflineBonusIndex = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
