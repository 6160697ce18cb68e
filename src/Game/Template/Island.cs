/*
 * Defines protobuf-net contracts for island table data. IslandTemplate rows describe buildings
 * with costs, rewards, unlock values and two float offsets, BuildingPosTemplate rows give a size,
 * scale and integer position, and IslandConfigTemplate rows hold an island id range with a level
 * limit. AdjustTemplate and ThumbsTemplate hold small id-and-string records. Island bundles five
 * lists of these rows, each paired with an integer sheet index defaulting to 1 through 5. Rows
 * refer to each other only through plain integer fields such as islandId, and nothing here links
 * or validates them.
 */
namespace Assets.Scripts.Game.Template
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="IslandTemplate")]
    public class IslandTemplate : IExtensible
    {
        /// <summary>
        /// Integer fields start at 0 and the floats at 0f, matching their DefaultValue attributes.
        /// A member holding its default is therefore not written, and it reads back as that same
        /// zero.
        /// </summary>
        private int _id;
        private int _islandId;
        private int _islandModelId;
        private int _buildingType;
        private int _buildingLv;
        private int _iconId;
        private int _costGold;
        private int _repairCostGold;
        private int _awardStar;
        private int _unlockCoin;
        private int _unlockEnergy;
        private float _effectX;
        private float _effectY;
        private IExtension extensionObject;
        /// <summary>
        /// Strings start as string.Empty to match DefaultValue(""), so an empty value is not
        /// written and a reader that finds no value keeps an empty string rather than null.
        /// </summary>
        private string _name = string.Empty;
        private string _buildingName = string.Empty;
        private string _unlockDes = string.Empty;

        /// <summary>
        /// Returns the extension holder that keeps tags this class does not declare, creating it in
        /// extensionObject only when createIfMissing is true, so unknown data from newer rows is
        /// written back out instead of dropped.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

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

        /// <summary>
        /// The order of attributes inside the brackets has no effect; only tag 2 identifies
        /// islandId on the wire, and this tag must stay fixed for existing data to read correctly.
        /// </summary>
        [DefaultValue(0), ProtoMember(2, IsRequired=false, Name="islandId", DataFormat=DataFormat.TwosComplement)]
        public int islandId
        {
            get
            {
                return this._islandId;
            }
            set
            {
                this._islandId = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="islandModelId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int islandModelId
        {
            get
            {
                return this._islandModelId;
            }
            set
            {
                this._islandModelId = value;
            }
        }

        /// <summary>
        /// Tag 4 sits between islandModelId and buildingType even though its backing field is
        /// declared later. protobuf-net orders members by tag, so declaration order never affects
        /// the format. DataFormat.Default writes the string as length-prefixed UTF-8.
        /// </summary>
        [DefaultValue(""), ProtoMember(4, IsRequired=false, Name="name", DataFormat=DataFormat.Default)]
        public string name
        {
            get
            {
                return this._name;
            }
            set
            {
                this._name = value;
            }
        }

        /// <summary>
        /// Tags 5 through 13 are all varint integers. Changing any of them to FixedSize or ZigZag
        /// would change how the bytes are read, so a negative costGold written today would decode
        /// differently.
        /// </summary>
        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="buildingType", DataFormat=DataFormat.TwosComplement)]
        public int buildingType
        {
            get
            {
                return this._buildingType;
            }
            set
            {
                this._buildingType = value;
            }
        }

        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="buildingLv", DataFormat=DataFormat.TwosComplement)]
        public int buildingLv
        {
            get
            {
                return this._buildingLv;
            }
            set
            {
                this._buildingLv = value;
            }
        }

        [DefaultValue(0), ProtoMember(7, IsRequired=false, Name="iconId", DataFormat=DataFormat.TwosComplement)]
        public int iconId
        {
            get
            {
                return this._iconId;
            }
            set
            {
                this._iconId = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="buildingName", DataFormat=DataFormat.Default), DefaultValue("")]
        public string buildingName
        {
            get
            {
                return this._buildingName;
            }
            set
            {
                this._buildingName = value;
            }
        }

        [DefaultValue(0), ProtoMember(9, IsRequired=false, Name="costGold", DataFormat=DataFormat.TwosComplement)]
        public int costGold
        {
            get
            {
                return this._costGold;
            }
            set
            {
                this._costGold = value;
            }
        }

        [ProtoMember(10, IsRequired=false, Name="repairCostGold", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int repairCostGold
        {
            get
            {
                return this._repairCostGold;
            }
            set
            {
                this._repairCostGold = value;
            }
        }

        [ProtoMember(11, IsRequired=false, Name="awardStar", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int awardStar
        {
            get
            {
                return this._awardStar;
            }
            set
            {
                this._awardStar = value;
            }
        }

        [ProtoMember(12, IsRequired=false, Name="unlockCoin", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int unlockCoin
        {
            get
            {
                return this._unlockCoin;
            }
            set
            {
                this._unlockCoin = value;
            }
        }

        [ProtoMember(13, IsRequired=false, Name="unlockEnergy", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int unlockEnergy
        {
            get
            {
                return this._unlockEnergy;
            }
            set
            {
                this._unlockEnergy = value;
            }
        }

        [DefaultValue(""), ProtoMember(14, IsRequired=false, Name="unlockDes", DataFormat=DataFormat.Default)]
        public string unlockDes
        {
            get
            {
                return this._unlockDes;
            }
            set
            {
                this._unlockDes = value;
            }
        }

        /// <summary>
        /// FixedSize stores the float as four raw bytes of wire type fixed32 instead of a varint.
        /// Changing this DataFormat or the tag makes previously written values unreadable under tag
        /// 15.
        /// </summary>
        [DefaultValue(0f), ProtoMember(15, IsRequired=false, Name="effectX", DataFormat=DataFormat.FixedSize)]
        public float effectX
        {
            get
            {
                return this._effectX;
            }
            set
            {
                this._effectX = value;
            }
        }

        /// <summary>
        /// Uses the same fixed32 encoding as effectX. Because both default to 0f, a row written
        /// with no offsets reads back as (0, 0).
        /// </summary>
        [DefaultValue(0f), ProtoMember(16, IsRequired=false, Name="effectY", DataFormat=DataFormat.FixedSize)]
        public float effectY
        {
            get
            {
                return this._effectY;
            }
            set
            {
                this._effectY = value;
            }
        }
    }

    [Serializable, ProtoContract(Name="BuildingPosTemplate")]
    public class BuildingPosTemplate : IExtensible
    {
        /// <summary>
        /// All members default to zero, and buildingScale is included in that. A row that omits the
        /// scale therefore reads back as 0f, not 1f.
        /// </summary>
        private int _id;
        private int _islandId;
        private int _buildingType;
        private int _buildingWidth;
        private int _buildingHeight;
        private float _buildingScale;
        private int _buildingPosX;
        private int _buildingPosY;
        private IExtension extensionObject;

        /// <summary>
        /// Same extension handling as the other templates. Unknown tags are kept per row instance,
        /// so each BuildingPosTemplate in a list keeps its own extra data.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(2, IsRequired=false, Name="islandId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int islandId
        {
            get
            {
                return this._islandId;
            }
            set
            {
                this._islandId = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="buildingType", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int buildingType
        {
            get
            {
                return this._buildingType;
            }
            set
            {
                this._buildingType = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="buildingWidth", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int buildingWidth
        {
            get
            {
                return this._buildingWidth;
            }
            set
            {
                this._buildingWidth = value;
            }
        }

        [DefaultValue(0), ProtoMember(5, IsRequired=false, Name="buildingHeight", DataFormat=DataFormat.TwosComplement)]
        public int buildingHeight
        {
            get
            {
                return this._buildingHeight;
            }
            set
            {
                this._buildingHeight = value;
            }
        }

        /// <summary>
        /// buildingScale is the only float in this row. FixedSize keeps it as four bytes regardless
        /// of value, while the integer members around it use varints.
        /// </summary>
        [DefaultValue(0f), ProtoMember(6, IsRequired=false, Name="buildingScale", DataFormat=DataFormat.FixedSize)]
        public float buildingScale
        {
            get
            {
                return this._buildingScale;
            }
            set
            {
                this._buildingScale = value;
            }
        }

        /// <summary>
        /// Position is stored as varint integers, unlike the float offsets in IslandTemplate. A
        /// negative coordinate such as -1 is written as ten bytes, while a 0 is not written at all.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="buildingPosX", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int buildingPosX
        {
            get
            {
                return this._buildingPosX;
            }
            set
            {
                this._buildingPosX = value;
            }
        }

        [ProtoMember(8, IsRequired=false, Name="buildingPosY", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int buildingPosY
        {
            get
            {
                return this._buildingPosY;
            }
            set
            {
                this._buildingPosY = value;
            }
        }
    }

    [Serializable, ProtoContract(Name="IslandConfigTemplate")]
    public class IslandConfigTemplate : IExtensible
    {
        /// <summary>
        /// Four integer members, all defaulting to 0. An IslandConfigTemplate read from an empty
        /// message has id, range ends and level limit all equal to 0.
        /// </summary>
        private int _id;
        private int _startIslandId;
        private int _endIslandId;
        private int _buildingLvLimit;
        private IExtension extensionObject;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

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

        /// <summary>
        /// Nothing here orders startIslandId before endIslandId or ties either value to
        /// IslandTemplate.islandId. Any meaning of the range is left to the code that reads these
        /// rows.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="startIslandId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int startIslandId
        {
            get
            {
                return this._startIslandId;
            }
            set
            {
                this._startIslandId = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="endIslandId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int endIslandId
        {
            get
            {
                return this._endIslandId;
            }
            set
            {
                this._endIslandId = value;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="buildingLvLimit", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int buildingLvLimit
        {
            get
            {
                return this._buildingLvLimit;
            }
            set
            {
                this._buildingLvLimit = value;
            }
        }
    }

    [Serializable, ProtoContract(Name="AdjustTemplate")]
    public class AdjustTemplate : IExtensible
    {
        private int _id;
        private IExtension extensionObject;
        /// <summary>
        /// Both strings start empty to match DefaultValue(""). An empty key or token is left out of
        /// the stream and comes back empty.
        /// </summary>
        private string _key = string.Empty;
        private string _token = string.Empty;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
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

        /// <summary>
        /// Tags 2 and 3 are length-prefixed UTF-8 strings. Swapping the two tag numbers would
        /// silently exchange key and token when older data is read.
        /// </summary>
        [DefaultValue(""), ProtoMember(2, IsRequired=false, Name="key", DataFormat=DataFormat.Default)]
        public string key
        {
            get
            {
                return this._key;
            }
            set
            {
                this._key = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="token", DataFormat=DataFormat.Default), DefaultValue("")]
        public string token
        {
            get
            {
                return this._token;
            }
            set
            {
                this._token = value;
            }
        }
    }

    [Serializable, ProtoContract(Name="ThumbsTemplate")]
    public class ThumbsTemplate : IExtensible
    {
        private int _id;
        private int _islandId;
        private IExtension extensionObject;
        /// <summary>
        /// size is held as text, not as a number. Nothing here parses or checks it, and an
        /// unwritten value reads back as an empty string.
        /// </summary>
        private string _size = string.Empty;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [DefaultValue(0), ProtoMember(1, IsRequired=false, Name="id", DataFormat=DataFormat.TwosComplement)]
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

        [ProtoMember(2, IsRequired=false, Name="islandId", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int islandId
        {
            get
            {
                return this._islandId;
            }
            set
            {
                this._islandId = value;
            }
        }

        /// <summary>
        /// Tag 3 is a string while tags 1 and 2 are varints. Each tag keeps its own wire type, so
        /// changing size to an int would break reading of existing rows.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="size", DataFormat=DataFormat.Default), DefaultValue("")]
        public string size
        {
            get
            {
                return this._size;
            }
            set
            {
                this._size = value;
            }
        }
    }

    [Serializable, ProtoContract(Name="Island")]
    public class Island : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Each row list is followed by the index field paired with it. The lists are readonly and
        /// have getter-only properties, so protobuf-net appends decoded rows into these instances.
        /// </summary>
        private readonly List<IslandTemplate> _islandTemplate = new List<IslandTemplate>();
        /// <summary>
        /// Sheet index initializers run 1 to 5 and each equals its property's DefaultValue. That
        /// equality is what lets an unwritten index read back correctly.
        /// </summary>
        private int _islandSheetIndex = 1;
        private readonly List<IslandConfigTemplate> _islandConfigTemplate = new List<IslandConfigTemplate>();
        private int _configSheetIndex = 2;
        private readonly List<BuildingPosTemplate> _buildingTemplate = new List<BuildingPosTemplate>();
        private int _buildingSheetIndex = 3;
        private readonly List<AdjustTemplate> _adjustTemplate = new List<AdjustTemplate>();
        private int _adjustIndex = 4;
        private readonly List<ThumbsTemplate> _thumbsTemplates = new List<ThumbsTemplate>();
        private int _thumbsIndex = 5;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        /// <summary>
        /// Odd tags 1, 3, 5, 7 and 9 carry the five row lists, and even tags 2 through 10 carry
        /// their indexes. Each list entry is written as one nested length-prefixed message per row,
        /// and an empty list writes nothing.
        /// </summary>
        [ProtoMember(1, Name="islandTemplate", DataFormat=DataFormat.Default)]
        public List<IslandTemplate> islandTemplate
        {
            get
            {
                return this._islandTemplate;
            }
        }

        /// <summary>
        /// Example for this index: setting 1 writes nothing and reads back as 1, while setting 0
        /// writes a 0 because it differs from the default, and reads back as 0.
        /// </summary>
        [DefaultValue(1), ProtoMember(2, IsRequired=false, Name="islandSheetIndex", DataFormat=DataFormat.TwosComplement)]
        public int islandSheetIndex
        {
            get
            {
                return this._islandSheetIndex;
            }
            set
            {
                this._islandSheetIndex = value;
            }
        }

        [ProtoMember(3, Name="islandConfigTemplate", DataFormat=DataFormat.Default)]
        public List<IslandConfigTemplate> islandConfigTemplate
        {
            get
            {
                return this._islandConfigTemplate;
            }
        }

        [ProtoMember(4, IsRequired=false, Name="configSheetIndex", DataFormat=DataFormat.TwosComplement), DefaultValue(2)]
        public int configSheetIndex
        {
            get
            {
                return this._configSheetIndex;
            }
            set
            {
                this._configSheetIndex = value;
            }
        }

        /// <summary>
        /// This property holds BuildingPosTemplate rows, not IslandTemplate rows, under tag 5. The
        /// property name differs from the element type, so go by the type when adding rows.
        /// </summary>
        [ProtoMember(5, Name="buildingTemplate", DataFormat=DataFormat.Default)]
        public List<BuildingPosTemplate> buildingTemplate
        {
            get
            {
                return this._buildingTemplate;
            }
        }

        [ProtoMember(6, IsRequired=false, Name="buildingSheetIndex", DataFormat=DataFormat.TwosComplement), DefaultValue(3)]
        public int buildingSheetIndex
        {
            get
            {
                return this._buildingSheetIndex;
            }
            set
            {
                this._buildingSheetIndex = value;
            }
        }

        [ProtoMember(7, Name="adjustTemplate", DataFormat=DataFormat.Default)]
        public List<AdjustTemplate> adjustTemplate
        {
            get
            {
                return this._adjustTemplate;
            }
        }

        /// <summary>
        /// Default 4 matches _adjustIndex. If a reader built a fresh Island and got no tag 8,
        /// adjustIndex is 4.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="adjustIndex", DataFormat=DataFormat.TwosComplement), DefaultValue(4)]
        public int adjustIndex
        {
            get
            {
                return this._adjustIndex;
            }
            set
            {
                this._adjustIndex = value;
            }
        }

        /// <summary>
        /// Tag 9 holds ThumbsTemplate rows. As with the other lists, reading into an Island that
        /// already has entries adds to them.
        /// </summary>
        [ProtoMember(9, Name="thumbsTemplates", DataFormat=DataFormat.Default)]
        public List<ThumbsTemplate> thumbsTemplates
        {
            get
            {
                return this._thumbsTemplates;
            }
        }

        /// <summary>
        /// Tag 10 is the highest tag used here, so any added member needs a number not already
        /// taken, such as 11, to keep existing data readable.
        /// </summary>
        [ProtoMember(10, IsRequired=false, Name="thumbsIndex", DataFormat=DataFormat.TwosComplement), DefaultValue(5)]
        public int thumbsIndex
        {
            get
            {
                return this._thumbsIndex;
            }
            set
            {
                this._thumbsIndex = value;
            }
        }
    }
}
