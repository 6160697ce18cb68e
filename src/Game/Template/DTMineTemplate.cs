/*
 * Defines the protobuf messages for dig-mine data through protobuf-net. A DigMine container holds
 * three lists, of DigMineOtherConfig, DigMineTemplate and DigMineConfigTemplate records, each at
 * an odd tag followed by one int at the next even tag. Every scalar is optional with a
 * DefaultValue matching its field initializer, so default values are left out when writing and
 * restored by the initializer when reading. All three record types carry islandId as a plain int,
 * and DigMineTemplate also carries nextId; nothing here joins records on these values or checks
 * them.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ProtoBuf;
namespace Assets.Scripts.Game.Template
{
    #region uniform

    /// <summary>
    /// Two-field record; with both ints at 0 it encodes as an empty message inside the container.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "DigMineOtherConfig")]
    public class DigMineOtherConfig : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name = "islandId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int islandId
        {
            get { return _islandId; }
            set { _islandId = value; }
        }

        private int _islandId = 0;


        [ProtoMember(2, IsRequired = false, Name = "max", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int max
        {
            get { return _max; }
            set { _max = value; }
        }

        private int _max = 0;

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Container message. The three lists are independent, so nothing keeps their lengths or island
    /// values in step.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "DigMine")]
    public class DigMine : IExtensible
    {
        /// <summary>
        /// Get-only list that protobuf-net fills in place; deserializing into an instance that
        /// already has items appends the decoded ones.
        /// </summary>
        [ProtoMember(1, Name = "digMineOtherConfig", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<DigMineOtherConfig> digMineOtherConfig
        {
            get { return this._digMineOtherConfig; }
        }

        private readonly System.Collections.Generic.List<DigMineOtherConfig> _digMineOtherConfig = new System.Collections.Generic.List<DigMineOtherConfig>();

        private IExtension extensionObject;


        /// <summary>
        /// Initializer and DefaultValue are both 1. Changing only one would make an absent field
        /// decode to a value different from the one that was skipped when written.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "digDigMineOtherConfigSheetIndex", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(1)]
        public int digDigMineOtherConfigSheetIndex
        {
            get { return _digDigMineOtherConfigSheetIndex; }
            set { _digDigMineOtherConfigSheetIndex = value; }
        }

        private int _digDigMineOtherConfigSheetIndex = 1;
        [ProtoMember(3, Name = "digMineTemplate", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<DigMineTemplate> digMineTemplate
        {
            get { return this._digMineTemplate; }
        }

        private readonly System.Collections.Generic.List<DigMineTemplate> _digMineTemplate = new System.Collections.Generic.List<DigMineTemplate>();


        /// <summary>
        /// The default of 2 is kept equal to the initializer, so a 2 round-trips through its
        /// absence on the wire.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "digMineSheetIndex", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(2)]
        public int digMineSheetIndex
        {
            get { return _digMineSheetIndex; }
            set { _digMineSheetIndex = value; }
        }

        private int _digMineSheetIndex = 2;
        [ProtoMember(5, Name = "digMineConfigTemplate", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<DigMineConfigTemplate> digMineConfigTemplate
        {
            get { return this._digMineConfigTemplate; }
        }

        private readonly System.Collections.Generic.List<DigMineConfigTemplate> _digMineConfigTemplate = new System.Collections.Generic.List<DigMineConfigTemplate>();


        /// <summary>
        /// The initializer and the attribute both default to 3. A negative value would cost ten
        /// varint bytes under TwosComplement.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = "configSheetIndex", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(3)]
        public int configSheetIndex
        {
            get { return _configSheetIndex; }
            set { _configSheetIndex = value; }
        }

        private int _configSheetIndex = 3;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    #endregion

    /// <summary>
    /// Declared after DigMine, which uses it. Declaration order does not matter in C# or to
    /// protobuf-net, which goes by the attributes.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "DigMineTemplate")]
    public class DigMineTemplate : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name = "id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _id = 0;


        [ProtoMember(2, IsRequired = false, Name = "islandId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int islandId
        {
            get { return _islandId; }
            set { _islandId = value; }
        }

        private int _islandId = 0;


        [ProtoMember(3, IsRequired = false, Name = "minerId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int minerId
        {
            get { return _minerId; }
            set { _minerId = value; }
        }

        private int _minerId = 0;


        /// <summary>
        /// outputCoin and costCoin are separate varints; nothing here relates one to the other or
        /// bounds either.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "outputCoin", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int outputCoin
        {
            get { return _outputCoin; }
            set { _outputCoin = value; }
        }

        private int _outputCoin = 0;


        [ProtoMember(5, IsRequired = false, Name = "costCoin", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int costCoin
        {
            get { return _costCoin; }
            set { _costCoin = value; }
        }

        private int _costCoin = 0;

        /// <summary>
        /// 0 is the default and is not written, so a reader cannot tell a nextId left unset from
        /// one set to 0.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = "nextId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int nextId
        {
            get { return _nextId; }
            set { _nextId = value; }
        }

        private int _nextId = 0;

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [System.Serializable]
    [ProtoContract(Name = "DigMineConfigTemplate")]
    public class DigMineConfigTemplate : IExtensible
    {

        /// <summary>
        /// Four optional ints under tags 1 to 4; an all-zero record writes no fields.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _id = 0;


        [ProtoMember(2, IsRequired = false, Name = "islandId", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int islandId
        {
            get { return _islandId; }
            set { _islandId = value; }
        }

        private int _islandId = 0;


        /// <summary>
        /// A coinLimit of 0 cannot be told apart on the wire from one never set, since both are
        /// skipped.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "coinLimit", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int coinLimit
        {
            get { return _coinLimit; }
            set { _coinLimit = value; }
        }

        private int _coinLimit = 0;


        [ProtoMember(4, IsRequired = false, Name = "savingPotCount", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int savingPotCount
        {
            get { return _savingPotCount; }
            set { _savingPotCount = value; }
        }

        private int _savingPotCount = 0;
        /// <summary>
        /// Keeps fields read under tags other than 1 to 4, so writing the record back preserves
        /// them.
        /// </summary>
        private IExtension extensionObject;
        /// <summary>
        /// Explicit IExtensible member that protobuf-net calls while reading and writing; it
        /// creates the store only when asked to.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
