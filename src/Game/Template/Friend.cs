/*
 * Defines protobuf-net contracts for friend-related table data. FriendTemplate carries one row of
 * eight integer settings. InitFriend wraps a list of those rows together with an integer sheet
 * index. When an InitFriend is read, friendTemplate gets one FriendTemplate for each tag 1 entry,
 * in stream order, and each row's values are matched by tag number rather than by name or
 * declaration order. Both types keep unrecognized fields in an extension object so those fields
 * survive a read-then-write round trip.
 */
namespace Assets.Scripts.Game.Template
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="FriendTemplate")]
    public class FriendTemplate : IExtensible
    {
        /// <summary>
        /// Every backing field starts at 0, which equals each DefaultValue(0) below. protobuf-net
        /// skips writing a member whose value equals its DefaultValue, so a stored 0 is absent from
        /// the stream and the reader keeps this initial 0.
        /// </summary>
        private int _id;
        private int _freeDonateKey;
        private int _freeDonateCount;
        private int _recallDays;
        private int _requestAllFriends;
        private int _recallAll;
        private int _requestSuccess;
        private int _recallSuccess;
        private IExtension extensionObject;

        /// <summary>
        /// Returns the holder for fields whose tags this class does not declare, creating it only
        /// when createIfMissing is true and storing it in extensionObject so those bytes can be
        /// written back out unchanged.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Tag 1 identifies this value on the wire, and renumbering any tag breaks reading of data
        /// written with the old numbers. TwosComplement writes a plain varint, so a negative value
        /// costs ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int id
        {
            get
            {
                return this._id;
            }
            set
            {
                this._id = value;
            }
        }

        [ProtoMember(2, IsRequired=false, Name="freeDonateKey", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int freeDonateKey
        {
            get
            {
                return this._freeDonateKey;
            }
            set
            {
                this._freeDonateKey = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="freeDonateCount", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int freeDonateCount
        {
            get
            {
                return this._freeDonateCount;
            }
            set
            {
                this._freeDonateCount = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="recallDays", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int recallDays
        {
            get
            {
                return this._recallDays;
            }
            set
            {
                this._recallDays = value;
            }
        }

        [ProtoMember(5, IsRequired=false, Name="requestAllFriends", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int requestAllFriends
        {
            get
            {
                return this._requestAllFriends;
            }
            set
            {
                this._requestAllFriends = value;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="recallAll", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int recallAll
        {
            get
            {
                return this._recallAll;
            }
            set
            {
                this._recallAll = value;
            }
        }

        [ProtoMember(7, IsRequired=false, Name="requestSuccess", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int requestSuccess
        {
            get
            {
                return this._requestSuccess;
            }
            set
            {
                this._requestSuccess = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="recallSuccess", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int recallSuccess
        {
            get
            {
                return this._recallSuccess;
            }
            set
            {
                this._recallSuccess = value;
            }
        }
    }

    [Serializable, ProtoContract(Name="InitFriend")]
    public class InitFriend : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Readonly and exposed through a getter only. protobuf-net adds each decoded row to this
        /// existing list, so deserializing into an instance that already holds rows appends to them
        /// rather than replacing them.
        /// </summary>
        private readonly List<FriendTemplate> _friendTemplate = new List<FriendTemplate>();
        private int _baseSheetIndex = 1;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, Name="friendTemplate", DataFormat=DataFormat.Default)]
        public List<FriendTemplate> friendTemplate
        {
            get
            {
                return this._friendTemplate;
            }
        }

        /// <summary>
        /// The initializer 1 must match DefaultValue(1), because a 1 is never written and a reader
        /// relies on the initializer to restore it. For example, if the initializer became 0 while
        /// the attribute stayed 1, a written 1 would be omitted and read back as 0.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="baseSheetIndex", DataFormat=DataFormat.TwosComplement), DefaultValue(1)]
        public int baseSheetIndex
        {
            get
            {
                return this._baseSheetIndex;
            }
            set
            {
                this._baseSheetIndex = value;
            }
        }
    }
}
