/*
 * Describes dialogues as protobuf messages through protobuf-net. A dialogue record has an id, a
 * list of int steps and a stepCount. A step record has an id, an npcId string, a pos int, a list
 * of strings and a contentCount. A container holds a list of each record type, with one int after
 * each list. These classes only carry data: no member links a dialogue's steps values to the step
 * records or checks the counts against the lists.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Template
{
    [System.Serializable]
    [ProtoContract(Name = "DialogueTemplate")]
    public class DialogueTemplate : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name = "id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _id = 0;

        /// <summary>
        /// Repeated int with no IsPacked, so each element is written with its own tag and varint,
        /// in list order.
        /// </summary>
        [ProtoMember(2, Name = "steps", DataFormat = DataFormat.TwosComplement)]
        public System.Collections.Generic.List<int> steps
        {
            get { return this._steps; }
        }

        private readonly System.Collections.Generic.List<int> _steps = new System.Collections.Generic.List<int>();


        /// <summary>
        /// Stored separately from steps and not derived from steps.Count, so the two can differ.
        /// The value 10 matches the initializer and is therefore not written.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "stepCount", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(10)]
        public int stepCount
        {
            get { return _stepCount; }
            set { _stepCount = value; }
        }

        private int _stepCount = 10;

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [System.Serializable]
    [ProtoContract(Name = "DialogueStepTemplate")]
    public class DialogueStepTemplate : IExtensible
    {
        [ProtoMember(1, IsRequired = false, Name = "id", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }

        private int _id = 0;


        [ProtoMember(2, IsRequired = false, Name = "npcId", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue("")]
        public string npcId
        {
            get { return _npcId; }
            set { _npcId = value; }
        }

        private string _npcId = "";


        /// <summary>
        /// Plain varint int; a pos of 0 is the default and is not written.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "pos", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(0)]
        public int pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        private int _pos = 0;

        /// <summary>
        /// Each string becomes its own tagged entry on the wire, in list order. Decoded entries are
        /// appended to this readonly list.
        /// </summary>
        [ProtoMember(4, Name = "contents", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<string> contents
        {
            get { return this._contents; }
        }

        private readonly System.Collections.Generic.List<string> _contents = new System.Collections.Generic.List<string>();


        /// <summary>
        /// The default of 5 matches the initializer; nothing here sets it from contents.Count.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = "contentCount", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(5)]
        public int contentCount
        {
            get { return _contentCount; }
            set { _contentCount = value; }
        }

        private int _contentCount = 5;

        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    /// <summary>
    /// Container pairing each record list with one int: tags 1 and 2 for dialogues, tags 3 and 4
    /// for steps.
    /// </summary>
    [System.Serializable]
    [ProtoContract(Name = "Dialogue")]
    public class Dialogue : IExtensible
    {
        [ProtoMember(1, Name = "dialogueTmpls", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<DialogueTemplate> dialogueTmpls
        {
            get { return this._dialogueTmpls; }
        }

        private readonly System.Collections.Generic.List<DialogueTemplate> _dialogueTmpls = new System.Collections.Generic.List<DialogueTemplate>();

        private IExtension extensionObject;


        [ProtoMember(2, IsRequired = false, Name = "dialogSheetIndex", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(1)]
        public int dialogSheetIndex
        {
            get { return _dialogSheetIndex; }
            set { _dialogSheetIndex = value; }
        }

        private int _dialogSheetIndex = 1;
        [ProtoMember(3, Name = "stepTmpls", DataFormat = DataFormat.Default)]
        public System.Collections.Generic.List<DialogueStepTemplate> stepTmpls
        {
            get { return this._stepTmpls; }
        }

        private readonly System.Collections.Generic.List<DialogueStepTemplate> _stepTmpls = new System.Collections.Generic.List<DialogueStepTemplate>();


        /// <summary>
        /// Initializer and DefaultValue both hold 2, so a 2 is omitted on write and comes back from
        /// the initializer on read.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "stepSheetIndex", DataFormat = DataFormat.TwosComplement)]
        [System.ComponentModel.DefaultValue(2)]
        public int stepSheetIndex
        {
            get { return _stepSheetIndex; }
            set { _stepSheetIndex = value; }
        }

        private int _stepSheetIndex = 2;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
