/*
 * Maps records of id, star and coinCount ints, and a container holding a list of them plus a
 * sheetIndex int, to protobuf messages through protobuf-net. All scalars are optional with
 * defaults matching their initializers, so zero values in records and a sheetIndex of 1 are left
 * off the wire.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using ProtoBuf;


namespace Assets.Scripts.Game.Template
{
    [System.Serializable]
    [ProtoContract(Name = "EvaluationTemplate")]
    public class EvaluationTemplate : IExtensible
    {
        /// <summary>
        /// Each int is a varint under its own tag. Tags 1 to 3 must stay fixed for existing data to
        /// decode into the same properties.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _id = 0;


        [ProtoMember(2, IsRequired = false, Name = "star", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int star
        {
            get { return _star; }
            set { _star = value; }
        }

        private int _star = 0;


        [ProtoMember(3, IsRequired = false, Name = "coinCount", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int coinCount
        {
            get { return _coinCount; }
            set { _coinCount = value; }
        }

        private int _coinCount = 0;

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [System.Serializable]
    [ProtoContract(Name = "Evaluation")]
    public class Evaluation : IExtensible
    {
        /// <summary>
        /// Readonly list filled in place by protobuf-net; merging into a filled instance appends.
        /// </summary>
        [ProtoMember(1, Name = "evaluationTemplate", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<EvaluationTemplate> evaluationTemplate
        {
            get { return this._evaluationTemplate; }
        }

        private readonly System.Collections.Generic.List<EvaluationTemplate> _evaluationTemplate = new System.Collections.Generic.List<EvaluationTemplate>();

        private IExtension extensionObject;

        /// <summary>
        /// The default of 1 equals the initializer, so the field reads back as 1 when absent.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "sheetIndex", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(1)]
        public int sheetIndex
        {
            get { return _sheetIndex; }
            set { _sheetIndex = value; }
        }

        private int _sheetIndex = 1;
        /// <summary>
        /// Returns the store for undeclared fields, creating it only when createIfMissing is true.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
