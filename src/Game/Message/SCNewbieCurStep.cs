/*
 * Carries tutorial progress as five optional scalars and one repeated list of ids. Each scalar
 * keeps a nullable backing field, so an absent value differs from a zero or false one. Its getter
 * falls back to 0 or false, its Specified property toggles presence, and its ShouldSerialize and
 * Reset methods expose that same flag to the serializer. The list is created once and has no
 * setter, so deserializing fills the existing instance rather than replacing it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Tutorial progress: current guide and step, finished guides, spins made and the island.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCNewbieCurStep")]
    public class SCNewbieCurStep : MsgBase
    {
        /// <summary>
        /// Null until a value is set or arrives. While it is null, curId reads 0.
        /// </summary>
        private int? _curId;
        private int? _curStep;
        /// <summary>
        /// Never null. An absent or empty repeated field leaves it empty, and callers add to it or
        /// clear it in place.
        /// </summary>
        private readonly List<int> _hasFinishedList = new List<int>();
        private int? _hasDrawedTimesInGuide;
        private bool? _isReceivedEnergy;
        private int? _islandId;

        public SCNewbieCurStep()
        {
        }

        /// <summary>
        /// Id of the guide in progress.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "curId", DataFormat = DataFormat.TwosComplement)]
        public int curId
        {
            get { return _curId ?? default(int); }
            set { _curId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool curIdSpecified
        {
            get { return _curId != null; }
            // Example: with _curId null, setting true stores 0 and makes it present. Setting false
            // while it holds 7 drops it to null. Setting true while it holds 7 changes nothing.
            set { if (value == (_curId == null)) _curId = value ? curId : (int?)null; }
        }

        /// <summary>
        /// Field 1 is written only when present, so a deliberately set 0 still goes out while an
        /// unset one does not.
        /// </summary>
        private bool ShouldSerializecurId() { return curIdSpecified; }

        /// <summary>
        /// Clears presence, so the getter falls back to 0.
        /// </summary>
        private void ResetcurId() { curIdSpecified = false; }

        /// <summary>
        /// Step within that guide.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "curStep", DataFormat = DataFormat.TwosComplement)]
        public int curStep
        {
            get { return _curStep ?? default(int); }
            set { _curStep = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool curStepSpecified
        {
            get { return _curStep != null; }
            set { if (value == (_curStep == null)) _curStep = value ? curStep : (int?)null; }
        }

        private bool ShouldSerializecurStep() { return curStepSpecified; }

        private void ResetcurStep() { curStepSpecified = false; }

        /// <summary>
        /// Ids of the finished guides.
        /// </summary>
        [ProtoMember(3, Name = "hasFinishedList", DataFormat = DataFormat.TwosComplement)]
        public List<int> hasFinishedList
        {
            // The getter exposes the one list held by the field. Entries are encoded as varints
            // and keep their list order, duplicates included.
            get { return _hasFinishedList; }
        }

        /// <summary>
        /// Wheel spins made during the tutorial.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "hasDrawedTimesInGuide", DataFormat = DataFormat.TwosComplement)]
        public int hasDrawedTimesInGuide
        {
            get { return _hasDrawedTimesInGuide ?? default(int); }
            set { _hasDrawedTimesInGuide = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool hasDrawedTimesInGuideSpecified
        {
            get { return _hasDrawedTimesInGuide != null; }
            set { if (value == (_hasDrawedTimesInGuide == null)) _hasDrawedTimesInGuide = value ? hasDrawedTimesInGuide : (int?)null; }
        }

        private bool ShouldSerializehasDrawedTimesInGuide() { return hasDrawedTimesInGuideSpecified; }

        private void ResethasDrawedTimesInGuide() { hasDrawedTimesInGuideSpecified = false; }

        /// <summary>
        /// Whether the tutorial energy gift was taken.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = "isReceivedEnergy", DataFormat = DataFormat.Default)]
        public bool isReceivedEnergy
        {
            // Reads false when absent. A false here therefore does not show whether the flag was
            // sent; isReceivedEnergySpecified does.
            get { return _isReceivedEnergy ?? default(bool); }
            set { _isReceivedEnergy = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool isReceivedEnergySpecified
        {
            get { return _isReceivedEnergy != null; }
            // Turning presence on while absent stores false as a present value, not true.
            set { if (value == (_isReceivedEnergy == null)) _isReceivedEnergy = value ? isReceivedEnergy : (bool?)null; }
        }

        private bool ShouldSerializeisReceivedEnergy() { return isReceivedEnergySpecified; }

        private void ResetisReceivedEnergy() { isReceivedEnergySpecified = false; }

        /// <summary>
        /// Optional like the others. The getter gives 0 both for an absent id and for a sent 0.
        /// </summary>
        [ProtoMember(6, IsRequired = false, Name = "islandId", DataFormat = DataFormat.TwosComplement)]
        public int islandId
        {
            get { return _islandId ?? default(int); }
            set { _islandId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool islandIdSpecified
        {
            get { return _islandId != null; }
            set { if (value == (_islandId == null)) _islandId = value ? islandId : (int?)null; }
        }

        private bool ShouldSerializeislandId() { return islandIdSpecified; }

        private void ResetislandId() { islandIdSpecified = false; }

        public override int _msgid()
        {
            // Returns the same constant on every call.
            return 1902;
        }
    }
}
