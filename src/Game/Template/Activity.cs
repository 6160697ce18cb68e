/*
 * Holds six lists of records, each paired with one int, mapped to protobuf fields through
 * protobuf-net attributes so the whole object can be read from or written to a protobuf stream in
 * one call. Tags alternate from 1 to 12: each odd tag carries a list, and the even tag after it
 * carries that list's int. Fields the stream holds under tags this class does not declare are kept
 * in an extension object, so a later write can emit them again.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Template
{
    [System.Serializable]
    [ProtoContract(Name = "Activity")]
    public class Activity : IExtensible
    {
        /// <summary>
        /// Get-only list: protobuf-net adds decoded items to the list the readonly field already
        /// holds, so the initializer must stay. Deserializing into an object that already has items
        /// appends to them rather than replacing them.
        /// </summary>
        [ProtoMember(1, Name = "luckWheelRewardTemps", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<LuckWheelRewardTemplate> luckWheelRewardTemps
        {
            get { return this._luckWheelRewardTemps; }
        }

        private readonly System.Collections.Generic.List<LuckWheelRewardTemplate> _luckWheelRewardTemps = new System.Collections.Generic.List<LuckWheelRewardTemplate>();

        /// <summary>
        /// Stores fields read under undeclared tags. It stays null until GetExtensionObject is
        /// called with createIfMissing true.
        /// </summary>
        private IExtension extensionObject;


        /// <summary>
        /// Optional field: protobuf-net skips writing it while it equals the DefaultValue, and a
        /// reader that finds it absent leaves the field initializer in place. The two must stay
        /// equal; if the initializer became 5, writing 4 would emit nothing and reading would give
        /// 5.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "wheelSheetIndex", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(4)]
        public int wheelSheetIndex
        {
            get { return _wheelSheetIndex; }
            set { _wheelSheetIndex = value; }
        }

        private int _wheelSheetIndex = 4;
        [ProtoMember(3, Name = "requestRewardTemps", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<RequestActivityRewardTemplete> requestRewardTemps
        {
            get { return this._requestRewardTemps; }
        }

        private readonly System.Collections.Generic.List<RequestActivityRewardTemplete> _requestRewardTemps = new System.Collections.Generic.List<RequestActivityRewardTemplete>();


        /// <summary>
        /// TwosComplement writes the int as a plain varint, so a negative value takes ten bytes on
        /// the wire while a small positive one takes one.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "requestSheetIndex", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(6)]
        public int requestSheetIndex
        {
            get { return _requestSheetIndex; }
            set { _requestSheetIndex = value; }
        }

        private int _requestSheetIndex = 6;
        [ProtoMember(5, Name = "fireRewardTemps", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<FireActivityRewardTemplete> fireRewardTemps
        {
            get { return this._fireRewardTemps; }
        }

        private readonly System.Collections.Generic.List<FireActivityRewardTemplete> _fireRewardTemps = new System.Collections.Generic.List<FireActivityRewardTemplete>();


        [ProtoMember(6, IsRequired = false, Name = "fireSheetIndex", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(2)]
        public int fireSheetIndex
        {
            get { return _fireSheetIndex; }
            set { _fireSheetIndex = value; }
        }

        private int _fireSheetIndex = 2;
        [ProtoMember(7, Name = "puzzlePieceIconTempletes", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<PuzzlePieceIconTemplete> puzzlePieceIconTempletes
        {
            get { return this._puzzlePieceIconTempletes; }
        }

        private readonly System.Collections.Generic.List<PuzzlePieceIconTemplete> _puzzlePieceIconTempletes = new System.Collections.Generic.List<PuzzlePieceIconTemplete>();


        [ProtoMember(8, IsRequired = false, Name = "puzzlePieceIconTempleteSheetIndex", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(8)]
        public int puzzlePieceIconTempleteSheetIndex
        {
            get { return _puzzlePieceIconTempleteSheetIndex; }
            set { _puzzlePieceIconTempleteSheetIndex = value; }
        }

        private int _puzzlePieceIconTempleteSheetIndex = 8;
        [ProtoMember(9, Name = "puzzlePieceRewardTempletes", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<PuzzlePieceRewardTemplete> puzzlePieceRewardTempletes
        {
            get { return this._puzzlePieceRewardTempletes; }
        }

        private readonly System.Collections.Generic.List<PuzzlePieceRewardTemplete> _puzzlePieceRewardTempletes = new System.Collections.Generic.List<PuzzlePieceRewardTemplete>();


        [ProtoMember(10, IsRequired = false, Name = "puzzlePieceRewardTempleteSheetIndex", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(12)]
        public int puzzlePieceRewardTempleteSheetIndex
        {
            get { return _puzzlePieceRewardTempleteSheetIndex; }
            set { _puzzlePieceRewardTempleteSheetIndex = value; }
        }

        private int _puzzlePieceRewardTempleteSheetIndex = 12;
        /// <summary>
        /// Holds a list despite the singular name, and follows the same fill-in-place rule as the
        /// tag 1 list.
        /// </summary>
        [ProtoMember(11, Name = "puzzlePieceConfigTemplete", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<PuzzlePieceConfigTemplete> puzzlePieceConfigTemplete
        {
            get { return this._puzzlePieceConfigTemplete; }
        }

        private readonly System.Collections.Generic.List<PuzzlePieceConfigTemplete> _puzzlePieceConfigTemplete = new System.Collections.Generic.List<PuzzlePieceConfigTemplete>();


        [ProtoMember(12, IsRequired = false, Name = "puzzlePieceConfigTempleteSheetIndex", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(9)]
        public int puzzlePieceConfigTempleteSheetIndex
        {
            get { return _puzzlePieceConfigTempleteSheetIndex; }
            set { _puzzlePieceConfigTempleteSheetIndex = value; }
        }

        private int _puzzlePieceConfigTempleteSheetIndex = 9;
        /// <summary>
        /// Explicit interface member, reachable only through an IExtensible reference. It passes
        /// the field by ref so the helper can create and store the extension on first need, and it
        /// returns null while none exists and createIfMissing is false.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
