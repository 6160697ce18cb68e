/*
 * Defines protobuf-net contracts for role table data. RoleTemplate rows carry an id, two image
 * strings and an integer sex value, and RestoreTemplate rows carry initial and maximum values plus
 * energy restore settings. InitRole bundles one list of each kind: restore rows at tag 1 with
 * baseSheetIndex (default 1), and role rows at tag 3 with roleSheetIndex (default 2). Values are
 * stored exactly as given, and nothing here clamps initial values against the maximums or checks
 * the restore settings. Each type keeps unknown fields in its own extension object.
 */
namespace Assets.Scripts.Game.Template
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;

    [Serializable, ProtoContract(Name="RoleTemplate")]
    public class RoleTemplate : IExtensible
    {
        private int _id;
        private int _sex;
        private IExtension extensionObject;
        /// <summary>
        /// Both image strings start empty to match DefaultValue(""), so an unset image is not
        /// written and reads back as an empty string.
        /// </summary>
        private string _imageHead = string.Empty;
        private string _imageFlag = string.Empty;

        /// <summary>
        /// Returns this row's extension holder, creating it only when createIfMissing is true, so
        /// tags not declared here are preserved through a read and a rewrite.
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

        [ProtoMember(2, IsRequired=false, Name="imageHead", DataFormat=DataFormat.Default), DefaultValue("")]
        public string imageHead
        {
            get
            {
                return this._imageHead;
            }
            set
            {
                this._imageHead = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="imageFlag", DataFormat=DataFormat.Default), DefaultValue("")]
        public string imageFlag
        {
            get
            {
                return this._imageFlag;
            }
            set
            {
                this._imageFlag = value;
            }
        }

        /// <summary>
        /// sex uses tag 4 although its backing field is declared second. The format follows tag
        /// numbers only, so the value is a varint int that defaults to 0 when absent.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="sex", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int sex
        {
            get
            {
                return this._sex;
            }
            set
            {
                this._sex = value;
            }
        }
    }

    [Serializable, ProtoContract(Name="RestoreTemplate")]
    public class RestoreTemplate : IExtensible
    {
        private int _id;
        /// <summary>
        /// All integer settings start at 0, equal to their DefaultValue(0). An omitted initGold or
        /// maxDefense therefore reads as 0.
        /// </summary>
        private int _initGold;
        private int _initDefense;
        private int _initEngery;
        private int _maxDefense;
        private int _maxEngery;
        private int _energyRestoreInterval;
        private int _energyRestoreValue;
        private int _energyVIPRestoreValue;
        private IExtension extensionObject;
        /// <summary>
        /// initFlags is plain text that nothing here parses. It defaults to empty and is written
        /// only when non-empty.
        /// </summary>
        private string _initFlags = string.Empty;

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

        [ProtoMember(2, IsRequired=false, Name="initGold", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int initGold
        {
            get
            {
                return this._initGold;
            }
            set
            {
                this._initGold = value;
            }
        }

        [ProtoMember(3, IsRequired=false, Name="initDefense", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int initDefense
        {
            get
            {
                return this._initDefense;
            }
            set
            {
                this._initDefense = value;
            }
        }

        /// <summary>
        /// Tag 4 is the string initFlags, placed between the integer tags 3 and 5. Each tag carries
        /// its own wire type, so the mix has no effect on the integers around it.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="initFlags", DataFormat=DataFormat.Default), DefaultValue("")]
        public string initFlags
        {
            get
            {
                return this._initFlags;
            }
            set
            {
                this._initFlags = value;
            }
        }

        /// <summary>
        /// Only tag 5 reaches the binary stream. The C# name initEngery can change without breaking
        /// stored data, but the tag cannot.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="initEngery", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int initEngery
        {
            get
            {
                return this._initEngery;
            }
            set
            {
                this._initEngery = value;
            }
        }

        [DefaultValue(0), ProtoMember(6, IsRequired=false, Name="maxDefense", DataFormat=DataFormat.TwosComplement)]
        public int maxDefense
        {
            get
            {
                return this._maxDefense;
            }
            set
            {
                this._maxDefense = value;
            }
        }

        [DefaultValue(0), ProtoMember(7, IsRequired=false, Name="maxEngery", DataFormat=DataFormat.TwosComplement)]
        public int maxEngery
        {
            get
            {
                return this._maxEngery;
            }
            set
            {
                this._maxEngery = value;
            }
        }

        /// <summary>
        /// Tags 8 to 10 are plain varint integers with no range or unit enforced here. A zero
        /// interval or zero restore value is allowed and is simply not written.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="energyRestoreInterval", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int energyRestoreInterval
        {
            get
            {
                return this._energyRestoreInterval;
            }
            set
            {
                this._energyRestoreInterval = value;
            }
        }

        [ProtoMember(9, IsRequired=false, Name="energyRestoreValue", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int energyRestoreValue
        {
            get
            {
                return this._energyRestoreValue;
            }
            set
            {
                this._energyRestoreValue = value;
            }
        }

        [ProtoMember(10, IsRequired=false, Name="energyVIPRestoreValue", DataFormat=DataFormat.TwosComplement), DefaultValue(0)]
        public int energyVIPRestoreValue
        {
            get
            {
                return this._energyVIPRestoreValue;
            }
            set
            {
                this._energyVIPRestoreValue = value;
            }
        }
    }

    [Serializable, ProtoContract(Name="InitRole")]
    public class InitRole : IExtensible
    {
        private IExtension extensionObject;
        /// <summary>
        /// Readonly list with a getter-only property. Decoded RestoreTemplate rows are appended to
        /// it in stream order.
        /// </summary>
        private readonly List<RestoreTemplate> _restoreTemplates = new List<RestoreTemplate>();
        private int _baseSheetIndex = 1;
        /// <summary>
        /// Role rows use tag 3 and are paired with roleSheetIndex. Reading into an existing
        /// InitRole adds to rows already present.
        /// </summary>
        private readonly List<RoleTemplate> _roleTemplates = new List<RoleTemplate>();
        private int _roleSheetIndex = 2;

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        {
            return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
        }

        [ProtoMember(1, Name="restoreTemplates", DataFormat=DataFormat.Default)]
        public List<RestoreTemplate> restoreTemplates
        {
            get
            {
                return this._restoreTemplates;
            }
        }

        /// <summary>
        /// Example: with baseSheetIndex left at 1 nothing is written and a reader gets 1, but a
        /// value of 3 is written under tag 2 and read back as 3.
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

        [ProtoMember(3, Name="roleTemplates", DataFormat=DataFormat.Default)]
        public List<RoleTemplate> roleTemplates
        {
            get
            {
                return this._roleTemplates;
            }
        }

        /// <summary>
        /// Default 2 matches _roleSheetIndex. A mismatch between the two would make a written 2
        /// come back as the initializer's value.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="roleSheetIndex", DataFormat=DataFormat.TwosComplement), DefaultValue(2)]
        public int roleSheetIndex
        {
            get
            {
                return this._roleSheetIndex;
            }
            set
            {
                this._roleSheetIndex = value;
            }
        }
    }
}
