/*
 * Defines protobuf-net message contracts, each a MsgBase subclass that reports a fixed numeric id
 * through _msgid and declares its wire fields by ProtoMember tag. Optional int fields keep their
 * value in a nullable backing field so that "never set" differs from zero. The public getter reads
 * an unset field as 0 and the setter always marks it present. The matching Specified property,
 * ShouldSerialize method and Reset method let protobuf-net and callers test or clear that
 * presence, so only present scalars and non-null nested messages are written. Repeated fields live
 * in read-only lists created with the instance, and three classes declare no fields at all, so
 * only their id tells them apart.
 */
namespace Assets.Scripts.Game.Message
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// Six optional fields on tags 1 to 6, one nested MWheelCharInfo message and five ints; each
    /// starts unset, so a fresh instance serializes to an empty body.
    /// </summary>
    [Serializable, ProtoContract(Name="SCAttackResult")]
    public class SCAttackResult : MsgBase
    {
        /// <summary>
        /// Null means unset, either never assigned or absent from the decoded bytes; assigning any
        /// value, 0 included, makes it present.
        /// </summary>
        private int? _result;
        /// <summary>
        /// A reference-typed field uses null itself as its unset state, so it has no Specified
        /// property or ShouldSerialize method of its own.
        /// </summary>
        private MWheelCharInfo _charInfo;
        private int? _effect;
        private int? _moneyBonus;
        private int? _buildingType;
        private int? _wantedBonus;

        /// <summary>
        /// The only class here with an explicit parameterless constructor, while the others get an
        /// implicit one; either way every field is still null after construction.
        /// </summary>
        public SCAttackResult()
        {
        }

        /// <summary>
        /// Each class in this file returns its own constant; 610 is 0x262, so the ids here run
        /// consecutively from 0x262 to 0x269, with CSReqDigMineInfo's 0x321 outside that run.
        /// </summary>
        public override int _msgid()
        {
            return 610;
        }

        /// <summary>
        /// The tag number 1 is what goes on the wire while Name only labels the field in a schema,
        /// so changing the number breaks decoding of bytes written with the old one; TwosComplement
        /// is a plain varint, so any negative value costs ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.TwosComplement)]
        public int result
        {
            get
            {
                // An unset field reads as 0, so a result of 0 cannot be told apart from a missing
                // one through this getter; check resultSpecified when the difference matters.
                int? nullable = this._result;
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                // Writing always marks the field present, even with 0, so an explicit zero is
                // serialized while a never-assigned field is left out.
                this._result = new int?(value);
            }
        }

        /// <summary>
        /// XmlIgnore keeps this flag out of XmlSerializer output and Browsable(false) hides it from
        /// property grids; protobuf-net matches the member-plus-Specified naming pattern to decide
        /// presence.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool resultSpecified
        {
            get
            {
                int? nullable = this._result;
                return nullable.HasValue;
            }
            set
            {
                // The branch runs only when the requested state differs from the current one: true
                // while unset, or false while set; asking for the state already held changes
                // nothing, so a stored value survives resultSpecified = true.
                if (value == !this._result.HasValue)
                {
                    int? nullable;
                    // The local named result is this instance, not the result property, so the
                    // assignment below writes this._result.
                    SCAttackResult result = this;
                    if (value)
                    {
                        // This branch is reached only while _result is null, so this.result reads
                        // 0 here and the field becomes present with value 0.
                        nullable = new int?(this.result);
                    }
                    else
                    {
                        // Clearing drops the stored number; later reads return 0 and the field is
                        // no longer written.
                        nullable = null;
                    }
                    result._result = nullable;
                }
            }
        }

        /// <summary>
        /// Found by name through reflection even though it is private; returning false makes
        /// protobuf-net skip tag 1 when writing.
        /// </summary>
        private bool ShouldSerializeresult()
        {
            return this.resultSpecified;
        }

        /// <summary>
        /// Follows the System.ComponentModel Reset naming pattern and goes through the Specified
        /// setter, which nulls the field only if it was set.
        /// </summary>
        private void Resetresult()
        {
            this.resultSpecified = false;
        }

        /// <summary>
        /// Tag 2 is a nested message written as a length-delimited block; the (string) cast only
        /// resolves the otherwise ambiguous null among DefaultValueAttribute's constructor
        /// overloads, and a null reference is simply not written.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="charInfo", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public MWheelCharInfo charInfo
        {
            get
            {
                return this._charInfo;
            }
            set
            {
                // Assigning null returns the field to unset, so charInfo disappears from the next
                // serialization.
                this._charInfo = value;
            }
        }

        /// <summary>
        /// Tag 3 follows the same nullable pattern as result, so an absent effect also reads as 0.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="effect", DataFormat=DataFormat.TwosComplement)]
        public int effect
        {
            get
            {
                int? nullable = this._effect;
                // A fresh instance reads effect as 0 with effectSpecified false; after decoding
                // bytes that carry tag 3 with value 7, effect reads 7 and effectSpecified is true.
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                this._effect = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool effectSpecified
        {
            get
            {
                int? nullable = this._effect;
                return nullable.HasValue;
            }
            set
            {
                // Trace: effect = 5 makes it present; effectSpecified = false nulls it so effect
                // reads 0; effectSpecified = true then stores that 0 as present; a second
                // effectSpecified = true is a no-op.
                if (value == !this._effect.HasValue)
                {
                    int? nullable;
                    SCAttackResult result = this;
                    if (value)
                    {
                        nullable = new int?(this.effect);
                    }
                    else
                    {
                        nullable = null;
                    }
                    result._effect = nullable;
                }
            }
        }

        /// <summary>
        /// The match is made by string, so this name must stay ShouldSerialize plus the exact
        /// property name; renaming only the property would leave this method unused.
        /// </summary>
        private bool ShouldSerializeeffect()
        {
            return this.effectSpecified;
        }

        /// <summary>
        /// Clears effect so it reads 0 and is omitted, the same outcome as setting effectSpecified
        /// to false.
        /// </summary>
        private void Reseteffect()
        {
            this.effectSpecified = false;
        }

        /// <summary>
        /// Tag 4 as a plain varint: a bonus of 100 fits in one byte, while -1 takes ten.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="moneyBonus", DataFormat=DataFormat.TwosComplement)]
        public int moneyBonus
        {
            get
            {
                int? nullable = this._moneyBonus;
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                this._moneyBonus = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool moneyBonusSpecified
        {
            get
            {
                int? nullable = this._moneyBonus;
                return nullable.HasValue;
            }
            set
            {
                // With moneyBonus = 250 present, moneyBonusSpecified = true leaves 250 in place,
                // and moneyBonusSpecified = false drops it to null.
                if (value == !this._moneyBonus.HasValue)
                {
                    int? nullable;
                    SCAttackResult result = this;
                    if (value)
                    {
                        nullable = new int?(this.moneyBonus);
                    }
                    else
                    {
                        nullable = null;
                    }
                    result._moneyBonus = nullable;
                }
            }
        }

        /// <summary>
        /// Returns false for a never-assigned bonus, so tag 4 is left out rather than written as 0.
        /// </summary>
        private bool ShouldSerializemoneyBonus()
        {
            return this.moneyBonusSpecified;
        }

        private void ResetmoneyBonus()
        {
            this.moneyBonusSpecified = false;
        }

        /// <summary>
        /// Tag 5; no range is checked anywhere in the class, so any int, negative included, is
        /// stored and round-trips.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="buildingType", DataFormat=DataFormat.TwosComplement)]
        public int buildingType
        {
            get
            {
                int? nullable = this._buildingType;
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                this._buildingType = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool buildingTypeSpecified
        {
            get
            {
                int? nullable = this._buildingType;
                return nullable.HasValue;
            }
            set
            {
                // Turning presence on here does not invent a building type; it freezes the current
                // reading, which is 0 because the field was unset.
                if (value == !this._buildingType.HasValue)
                {
                    int? nullable;
                    SCAttackResult result = this;
                    if (value)
                    {
                        nullable = new int?(this.buildingType);
                    }
                    else
                    {
                        nullable = null;
                    }
                    result._buildingType = nullable;
                }
            }
        }

        private bool ShouldSerializebuildingType()
        {
            return this.buildingTypeSpecified;
        }

        private void ResetbuildingType()
        {
            this.buildingTypeSpecified = false;
        }

        /// <summary>
        /// Tag 6 is the highest in this class; a new field needs a tag number not yet used here so
        /// bytes written earlier still decode.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="wantedBonus", DataFormat=DataFormat.TwosComplement)]
        public int wantedBonus
        {
            get
            {
                int? nullable = this._wantedBonus;
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                this._wantedBonus = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool wantedBonusSpecified
        {
            get
            {
                int? nullable = this._wantedBonus;
                return nullable.HasValue;
            }
            set
            {
                // The comparison against the negated HasValue is what makes repeated writes of the
                // same flag harmless.
                if (value == !this._wantedBonus.HasValue)
                {
                    int? nullable;
                    SCAttackResult result = this;
                    if (value)
                    {
                        nullable = new int?(this.wantedBonus);
                    }
                    else
                    {
                        nullable = null;
                    }
                    result._wantedBonus = nullable;
                }
            }
        }

        private bool ShouldSerializewantedBonus()
        {
            return this.wantedBonusSpecified;
        }

        /// <summary>
        /// Leaves wantedBonus unset, so it reads 0 and tag 6 is skipped on the next write.
        /// </summary>
        private void ResetwantedBonus()
        {
            this.wantedBonusSpecified = false;
        }
    }
}

namespace Assets.Scripts.Game.Message
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// One optional int on each side of a repeated nested field, under id 0x263.
    /// </summary>
    [Serializable, ProtoContract(Name="SCWheelSteal")]
    public class SCWheelSteal : MsgBase
    {
        private int? _wheelId;
        /// <summary>
        /// Created with the instance and readonly, so the list is never null; with no setter,
        /// protobuf-net adds decoded items into this same list, and decoding into an instance that
        /// already holds items appends to them.
        /// </summary>
        private readonly List<MWheelCharInfo> _eventCharInfo = new List<MWheelCharInfo>();
        private int? _richIndex;

        public override int _msgid()
        {
            return 0x263;
        }

        /// <summary>
        /// Tag 1; an absent wheelId reads as 0, exactly like an explicit 0.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="wheelId", DataFormat=DataFormat.TwosComplement)]
        public int wheelId
        {
            get
            {
                int? nullable = this._wheelId;
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                this._wheelId = new int?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool wheelIdSpecified
        {
            get
            {
                int? nullable = this._wheelId;
                return nullable.HasValue;
            }
            set
            {
                // Same guard as the other Specified setters: only a real change of presence
                // touches _wheelId.
                if (value == !this._wheelId.HasValue)
                {
                    int? nullable;
                    // steal is this instance, so the write below lands on this._wheelId.
                    SCWheelSteal steal = this;
                    if (value)
                    {
                        nullable = new int?(this.wheelId);
                    }
                    else
                    {
                        nullable = null;
                    }
                    steal._wheelId = nullable;
                }
            }
        }

        private bool ShouldSerializewheelId()
        {
            return this.wheelIdSpecified;
        }

        private void ResetwheelId()
        {
            this.wheelIdSpecified = false;
        }

        /// <summary>
        /// A repeated field has no IsRequired flag or Specified pair; each element is written as
        /// its own tag-2 entry in list order, and an empty list writes nothing.
        /// </summary>
        [ProtoMember(2, Name="eventCharInfo", DataFormat=DataFormat.Default)]
        public List<MWheelCharInfo> eventCharInfo
        {
            get
            {
                // Hands back the same list on every call, so callers fill it in place; Clear is
                // the way to empty it because the reference cannot be replaced.
                return this._eventCharInfo;
            }
        }

        /// <summary>
        /// Tag 3; since 0 is a plausible index, only richIndexSpecified shows whether index 0 was
        /// sent or nothing was.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="richIndex", DataFormat=DataFormat.TwosComplement)]
        public int richIndex
        {
            get
            {
                int? nullable = this._richIndex;
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                this._richIndex = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool richIndexSpecified
        {
            get
            {
                int? nullable = this._richIndex;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._richIndex.HasValue)
                {
                    int? nullable;
                    SCWheelSteal steal = this;
                    if (value)
                    {
                        // Reached only while _richIndex is null, so the stored value is 0.
                        nullable = new int?(this.richIndex);
                    }
                    else
                    {
                        nullable = null;
                    }
                    steal._richIndex = nullable;
                }
            }
        }

        private bool ShouldSerializerichIndex()
        {
            return this.richIndexSpecified;
        }

        /// <summary>
        /// Returns richIndex to unset, so tag 3 is omitted and the getter reads 0.
        /// </summary>
        private void ResetrichIndex()
        {
            this.richIndexSpecified = false;
        }
    }
}

namespace Assets.Scripts.Game.Message
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// A single optional string on tag 1, under id 0x264.
    /// </summary>
    [Serializable, ProtoContract(Name="CSSteal")]
    public class CSSteal : MsgBase
    {
        /// <summary>
        /// Three states matter: null is unset and omitted, an empty string is present and written
        /// with zero length, and any other string is written as UTF-8 bytes.
        /// </summary>
        private string _charId;

        public override int _msgid()
        {
            return 0x264;
        }

        [ProtoMember(1, IsRequired=false, Name="charId", DataFormat=DataFormat.Default)]
        public string charId
        {
            get
            {
                // Callers never see null: unset reads as string.Empty, so only charIdSpecified
                // separates an unset id from an empty one.
                return (this._charId ?? string.Empty);
            }
            set
            {
                // Unlike the int setters, which always mark presence, this stores the reference as
                // given, so charId = null clears the field while charId = "" keeps it present.
                this._charId = value;
            }
        }

        [Browsable(false), XmlIgnore]
        public bool charIdSpecified
        {
            get
            {
                return (this._charId != null);
            }
            set
            {
                // True only when the requested state differs from the current one: true while
                // _charId is null, or false while it holds a string.
                if (value == (this._charId == null))
                {
                    // With _charId null, charIdSpecified = true stores this.charId, which is
                    // string.Empty, so the id becomes present but empty; charIdSpecified = false
                    // on "abc" sets null and charId then reads "".
                    this._charId = value ? this.charId : null;
                }
            }
        }

        /// <summary>
        /// An empty string still passes this check and is sent, so an empty id and no id produce
        /// different bytes.
        /// </summary>
        private bool ShouldSerializecharId()
        {
            return this.charIdSpecified;
        }

        /// <summary>
        /// Sets charIdSpecified to false, which nulls a present id and leaves an unset one as it
        /// was.
        /// </summary>
        private void ResetcharId()
        {
            this.charIdSpecified = false;
        }
    }
}

namespace Assets.Scripts.Game.Message
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// Three optional fields on tags 1 to 3, result, one nested eventCharInfo and moneyBonus, under
    /// id 0x265.
    /// </summary>
    [Serializable, ProtoContract(Name="SCSteal")]
    public class SCSteal : MsgBase
    {
        private int? _result;
        /// <summary>
        /// Holds one nested MWheelCharInfo, whereas SCWheelSteal's field of the same name is a
        /// list; null leaves tag 2 out.
        /// </summary>
        private MWheelCharInfo _eventCharInfo;
        private int? _moneyBonus;

        public override int _msgid()
        {
            return 0x265;
        }

        [ProtoMember(1, IsRequired=false, Name="result", DataFormat=DataFormat.TwosComplement)]
        public int result
        {
            get
            {
                int? nullable = this._result;
                // A missing result reads as 0, the same as a result explicitly sent as 0.
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                this._result = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool resultSpecified
        {
            get
            {
                int? nullable = this._result;
                return nullable.HasValue;
            }
            set
            {
                // Setting resultSpecified to its current value does nothing, so a decoded result
                // is never overwritten by this setter.
                if (value == !this._result.HasValue)
                {
                    int? nullable;
                    // steal aliases this instance; it is not a separate object.
                    SCSteal steal = this;
                    if (value)
                    {
                        nullable = new int?(this.result);
                    }
                    else
                    {
                        nullable = null;
                    }
                    steal._result = nullable;
                }
            }
        }

        private bool ShouldSerializeresult()
        {
            return this.resultSpecified;
        }

        private void Resetresult()
        {
            this.resultSpecified = false;
        }

        /// <summary>
        /// Nothing assigns this field at construction, so when tag 2 is absent from the bytes the
        /// property stays null and readers must check for null before using it.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="eventCharInfo", DataFormat=DataFormat.Default), DefaultValue((string) null)]
        public MWheelCharInfo eventCharInfo
        {
            get
            {
                return this._eventCharInfo;
            }
            set
            {
                this._eventCharInfo = value;
            }
        }

        /// <summary>
        /// moneyBonus sits on tag 3 here but tag 4 in SCAttackResult; tags are numbered per
        /// message, so the same name need not share a number.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="moneyBonus", DataFormat=DataFormat.TwosComplement)]
        public int moneyBonus
        {
            get
            {
                int? nullable = this._moneyBonus;
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                this._moneyBonus = new int?(value);
            }
        }
        
        [Browsable(false), XmlIgnore]
        public bool moneyBonusSpecified
        {
            get
            {
                int? nullable = this._moneyBonus;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._moneyBonus.HasValue)
                {
                    int? nullable;
                    SCSteal steal = this;
                    if (value)
                    {
                        // The value frozen here is 0, since this branch is only taken while
                        // _moneyBonus is null.
                        nullable = new int?(this.moneyBonus);
                    }
                    else
                    {
                        nullable = null;
                    }
                    steal._moneyBonus = nullable;
                }
            }
        }

        /// <summary>
        /// Lets protobuf-net leave tag 3 out whenever the bonus was never assigned.
        /// </summary>
        private bool ShouldSerializemoneyBonus()
        {
            return this.moneyBonusSpecified;
        }

        private void ResetmoneyBonus()
        {
            this.moneyBonusSpecified = false;
        }
    }
}

namespace Assets.Scripts.Game.Message
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// Declares no members beyond the id, so its serialized body is zero bytes; 0x266 sits directly
    /// before SCWheelRecord's 0x267.
    /// </summary>
    [Serializable, ProtoContract(Name="CSWheelRecord")]
    public class CSWheelRecord : MsgBase
    {
        public override int _msgid()
        {
            return 0x266;
        }
    }
}

namespace Assets.Scripts.Game.Message
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// Twelve independent optional int counters on tags 1 to 12; nothing here derives one from
    /// another, so stealTotalTimes, for example, is whatever was set or decoded, not
    /// stealSuccessTimes plus stealFailedTimes.
    /// </summary>
    [Serializable, ProtoContract(Name="SCWheelRecord")]
    public class SCWheelRecord : MsgBase
    {
        /// <summary>
        /// Every counter starts null, so a record with only attackTotalTimes assigned serializes
        /// that single tag.
        /// </summary>
        private int? _attackBrokenTimes;
        private int? _attackDestroyTimes;
        private int? _attackTotalTimes;
        private int? _attackGetMoney;
        private int? _stealSuccessTimes;
        private int? _stealFailedTimes;
        private int? _stealTotalTimes;
        private int? _stealTotalMoney;
        private int? _defTimes;
        private int? _beBrokenTimes;
        private int? _beDestroyedTimes;
        private int? _beStealedTimes;
        
        public override int _msgid()
        {
            return 0x267;
        }

        /// <summary>
        /// Tags 1 through 12 all fall in the range 1 to 15 whose field key fits in one byte; a
        /// counter added past tag 15 would need a two-byte key.
        /// </summary>
        [ProtoMember(1, IsRequired=false, Name="attackBrokenTimes", DataFormat=DataFormat.TwosComplement)]
        public int attackBrokenTimes
        {
            get
            {
                int? nullable = this._attackBrokenTimes;
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                this._attackBrokenTimes = new int?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool attackBrokenTimesSpecified
        {
            get
            {
                int? nullable = this._attackBrokenTimes;
                return nullable.HasValue;
            }
            set
            {
                // Only a change of presence passes this test; attackBrokenTimesSpecified = true on
                // a counter already holding 4 keeps the 4.
                if (value == !this._attackBrokenTimes.HasValue)
                {
                    int? nullable;
                    SCWheelRecord record = this;
                    if (value)
                    {
                        nullable = new int?(this.attackBrokenTimes);
                    }
                    else
                    {
                        nullable = null;
                    }
                    record._attackBrokenTimes = nullable;
                }
            }
        }

        private bool ShouldSerializeattackBrokenTimes()
        {
            return this.attackBrokenTimesSpecified;
        }

        private void ResetattackBrokenTimes()
        {
            this.attackBrokenTimesSpecified = false;
        }

        /// <summary>
        /// Tag 2; a count of 0 sent explicitly and a count never sent both read as 0 here.
        /// </summary>
        [ProtoMember(2, IsRequired=false, Name="attackDestroyTimes", DataFormat=DataFormat.TwosComplement)]
        public int attackDestroyTimes
        {
            get
            {
                int? nullable = this._attackDestroyTimes;
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                this._attackDestroyTimes = new int?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool attackDestroyTimesSpecified
        {
            get
            {
                int? nullable = this._attackDestroyTimes;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._attackDestroyTimes.HasValue)
                {
                    int? nullable;
                    SCWheelRecord record = this;
                    if (value)
                    {
                        // Reached only while the counter is unset, so presence is switched on with
                        // 0.
                        nullable = new int?(this.attackDestroyTimes);
                    }
                    else
                    {
                        nullable = null;
                    }
                    record._attackDestroyTimes = nullable;
                }
            }
        }

        private bool ShouldSerializeattackDestroyTimes()
        {
            return this.attackDestroyTimesSpecified;
        }

        private void ResetattackDestroyTimes()
        {
            this.attackDestroyTimesSpecified = false;
        }

        /// <summary>
        /// Tag 3; the class does not require it to be at least the sum of the other attack
        /// counters.
        /// </summary>
        [ProtoMember(3, IsRequired=false, Name="attackTotalTimes", DataFormat=DataFormat.TwosComplement)]
        public int attackTotalTimes
        {
            get
            {
                int? nullable = this._attackTotalTimes;
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                this._attackTotalTimes = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool attackTotalTimesSpecified
        {
            get
            {
                int? nullable = this._attackTotalTimes;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._attackTotalTimes.HasValue)
                {
                    int? nullable;
                    SCWheelRecord record = this;
                    if (value)
                    {
                        nullable = new int?(this.attackTotalTimes);
                    }
                    else
                    {
                        nullable = null;
                    }
                    record._attackTotalTimes = nullable;
                }
            }
        }

        private bool ShouldSerializeattackTotalTimes()
        {
            return this.attackTotalTimesSpecified;
        }

        private void ResetattackTotalTimes()
        {
            this.attackTotalTimesSpecified = false;
        }

        /// <summary>
        /// Tag 4; a plain varint int, so the total is limited to int range and nothing here checks
        /// for overflow.
        /// </summary>
        [ProtoMember(4, IsRequired=false, Name="attackGetMoney", DataFormat=DataFormat.TwosComplement)]
        public int attackGetMoney
        {
            get
            {
                int? nullable = this._attackGetMoney;
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                this._attackGetMoney = new int?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool attackGetMoneySpecified
        {
            get
            {
                int? nullable = this._attackGetMoney;
                return nullable.HasValue;
            }
            set
            {
                // false on a present attackGetMoney nulls it, after which the getter reads 0 and
                // tag 4 is skipped.
                if (value == !this._attackGetMoney.HasValue)
                {
                    int? nullable;
                    SCWheelRecord record = this;
                    if (value)
                    {
                        nullable = new int?(this.attackGetMoney);
                    }
                    else
                    {
                        nullable = null;
                    }
                    record._attackGetMoney = nullable;
                }
            }
        }

        private bool ShouldSerializeattackGetMoney()
        {
            return this.attackGetMoneySpecified;
        }

        private void ResetattackGetMoney()
        {
            this.attackGetMoneySpecified = false;
        }

        /// <summary>
        /// Tag 5; counters that stay unset are omitted, so a zero success count costs no bytes
        /// unless it was assigned.
        /// </summary>
        [ProtoMember(5, IsRequired=false, Name="stealSuccessTimes", DataFormat=DataFormat.TwosComplement)]
        public int stealSuccessTimes
        {
            get
            {
                int? nullable = this._stealSuccessTimes;
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                this._stealSuccessTimes = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool stealSuccessTimesSpecified
        {
            get
            {
                int? nullable = this._stealSuccessTimes;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._stealSuccessTimes.HasValue)
                {
                    int? nullable;
                    SCWheelRecord record = this;
                    if (value)
                    {
                        nullable = new int?(this.stealSuccessTimes);
                    }
                    else
                    {
                        nullable = null;
                    }
                    record._stealSuccessTimes = nullable;
                }
            }
        }

        private bool ShouldSerializestealSuccessTimes()
        {
            return this.stealSuccessTimesSpecified;
        }

        private void ResetstealSuccessTimes()
        {
            this.stealSuccessTimesSpecified = false;
        }
        /// <summary>
        /// Tag 6, written only once the counter has been assigned or decoded.
        /// </summary>
        [ProtoMember(6, IsRequired=false, Name="stealFailedTimes", DataFormat=DataFormat.TwosComplement)]
        public int stealFailedTimes
        {
            get
            {
                int? nullable = this._stealFailedTimes;
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                this._stealFailedTimes = new int?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool stealFailedTimesSpecified
        {
            get
            {
                int? nullable = this._stealFailedTimes;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._stealFailedTimes.HasValue)
                {
                    int? nullable;
                    SCWheelRecord record = this;
                    if (value)
                    {
                        nullable = new int?(this.stealFailedTimes);
                    }
                    else
                    {
                        nullable = null;
                    }
                    record._stealFailedTimes = nullable;
                }
            }
        }

        private bool ShouldSerializestealFailedTimes()
        {
            return this.stealFailedTimesSpecified;
        }

        private void ResetstealFailedTimes()
        {
            this.stealFailedTimesSpecified = false;
        }

        /// <summary>
        /// Tag 7; kept separately from the success and failure counters rather than computed from
        /// them.
        /// </summary>
        [ProtoMember(7, IsRequired=false, Name="stealTotalTimes", DataFormat=DataFormat.TwosComplement)]
        public int stealTotalTimes
        {
            get
            {
                int? nullable = this._stealTotalTimes;
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                this._stealTotalTimes = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool stealTotalTimesSpecified
        {
            get
            {
                int? nullable = this._stealTotalTimes;
                return nullable.HasValue;
            }
            set
            {
                // With stealTotalTimes = 3 already present, stealTotalTimesSpecified = true leaves
                // 3 untouched.
                if (value == !this._stealTotalTimes.HasValue)
                {
                    int? nullable;
                    SCWheelRecord record = this;
                    if (value)
                    {
                        nullable = new int?(this.stealTotalTimes);
                    }
                    else
                    {
                        nullable = null;
                    }
                    record._stealTotalTimes = nullable;
                }
            }
        }

        private bool ShouldSerializestealTotalTimes()
        {
            return this.stealTotalTimesSpecified;
        }

        private void ResetstealTotalTimes()
        {
            this.stealTotalTimesSpecified = false;
        }

        /// <summary>
        /// Tag 8; like attackGetMoney, a money total held as an unchecked int.
        /// </summary>
        [ProtoMember(8, IsRequired=false, Name="stealTotalMoney", DataFormat=DataFormat.TwosComplement)]
        public int stealTotalMoney
        {
            get
            {
                int? nullable = this._stealTotalMoney;
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                this._stealTotalMoney = new int?(value);
            }
        }

        [XmlIgnore, Browsable(false)]
        public bool stealTotalMoneySpecified
        {
            get
            {
                int? nullable = this._stealTotalMoney;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._stealTotalMoney.HasValue)
                {
                    int? nullable;
                    SCWheelRecord record = this;
                    if (value)
                    {
                        nullable = new int?(this.stealTotalMoney);
                    }
                    else
                    {
                        nullable = null;
                    }
                    record._stealTotalMoney = nullable;
                }
            }
        }

        private bool ShouldSerializestealTotalMoney()
        {
            return this.stealTotalMoneySpecified;
        }

        private void ResetstealTotalMoney()
        {
            this.stealTotalMoneySpecified = false;
        }

        /// <summary>
        /// Tag 9; an absent defTimes reads as 0.
        /// </summary>
        [ProtoMember(9, IsRequired=false, Name="defTimes", DataFormat=DataFormat.TwosComplement)]
        public int defTimes
        {
            get
            {
                int? nullable = this._defTimes;
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                this._defTimes = new int?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool defTimesSpecified
        {
            get
            {
                int? nullable = this._defTimes;
                return nullable.HasValue;
            }
            set
            {
                // Passes only when the requested presence differs from the current one, so
                // repeated calls with the same flag are harmless.
                if (value == !this._defTimes.HasValue)
                {
                    int? nullable;
                    SCWheelRecord record = this;
                    if (value)
                    {
                        nullable = new int?(this.defTimes);
                    }
                    else
                    {
                        nullable = null;
                    }
                    record._defTimes = nullable;
                }
            }
        }

        private bool ShouldSerializedefTimes()
        {
            return this.defTimesSpecified;
        }

        private void ResetdefTimes()
        {
            this.defTimesSpecified = false;
        }

        /// <summary>
        /// Tag 10.
        /// </summary>
        [ProtoMember(10, IsRequired=false, Name="beBrokenTimes", DataFormat=DataFormat.TwosComplement)]
        public int beBrokenTimes
        {
            get
            {
                int? nullable = this._beBrokenTimes;
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                this._beBrokenTimes = new int?(value);
            }
        }
        [Browsable(false), XmlIgnore]
        public bool beBrokenTimesSpecified
        {
            get
            {
                int? nullable = this._beBrokenTimes;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._beBrokenTimes.HasValue)
                {
                    int? nullable;
                    SCWheelRecord record = this;
                    if (value)
                    {
                        nullable = new int?(this.beBrokenTimes);
                    }
                    else
                    {
                        nullable = null;
                    }
                    record._beBrokenTimes = nullable;
                }
            }
        }

        private bool ShouldSerializebeBrokenTimes()
        {
            return this.beBrokenTimesSpecified;
        }

        private void ResetbeBrokenTimes()
        {
            this.beBrokenTimesSpecified = false;
        }

        /// <summary>
        /// Tag 11.
        /// </summary>
        [ProtoMember(11, IsRequired=false, Name="beDestroyedTimes", DataFormat=DataFormat.TwosComplement)]
        public int beDestroyedTimes
        {
            get
            {
                int? nullable = this._beDestroyedTimes;
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                this._beDestroyedTimes = new int?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool beDestroyedTimesSpecified
        {
            get
            {
                int? nullable = this._beDestroyedTimes;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._beDestroyedTimes.HasValue)
                {
                    int? nullable;
                    SCWheelRecord record = this;
                    if (value)
                    {
                        nullable = new int?(this.beDestroyedTimes);
                    }
                    else
                    {
                        // Clearing here makes beDestroyedTimes read 0 and drops tag 11 from the
                        // next write.
                        nullable = null;
                    }
                    record._beDestroyedTimes = nullable;
                }
            }
        }

        private bool ShouldSerializebeDestroyedTimes()
        {
            return this.beDestroyedTimesSpecified;
        }

        private void ResetbeDestroyedTimes()
        {
            this.beDestroyedTimesSpecified = false;
        }
       
        /// <summary>
        /// Tag 12, the last tag in this record; a new counter would take an unused number.
        /// </summary>
        [ProtoMember(12, IsRequired=false, Name="beStealedTimes", DataFormat=DataFormat.TwosComplement)]
        public int beStealedTimes
        {
            get
            {
                int? nullable = this._beStealedTimes;
                return (!nullable.HasValue ? 0 : nullable.Value);
            }
            set
            {
                this._beStealedTimes = new int?(value);
            }
        }

        [Browsable(false), XmlIgnore]
        public bool beStealedTimesSpecified
        {
            get
            {
                int? nullable = this._beStealedTimes;
                return nullable.HasValue;
            }
            set
            {
                if (value == !this._beStealedTimes.HasValue)
                {
                    int? nullable;
                    SCWheelRecord record = this;
                    if (value)
                    {
                        nullable = new int?(this.beStealedTimes);
                    }
                    else
                    {
                        nullable = null;
                    }
                    record._beStealedTimes = nullable;
                }
            }
        }

        private bool ShouldSerializebeStealedTimes()
        {
            return this.beStealedTimesSpecified;
        }

        /// <summary>
        /// Same effect as beStealedTimesSpecified = false: the counter becomes unset and is
        /// omitted.
        /// </summary>
        private void ResetbeStealedTimes()
        {
            this.beStealedTimesSpecified = false;
        }
    }
}

namespace Assets.Scripts.Game.Message
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// No fields, so the body is empty and only id 0x268 identifies it.
    /// </summary>
    [Serializable, ProtoContract(Name="CSWheelFriendList")]
    public class CSWheelFriendList : MsgBase
    {
        public override int _msgid()
        {
            return 0x268;
        }
    }
}

namespace Assets.Scripts.Game.Message
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// One repeated MEnemyInfo field under id 0x269.
    /// </summary>
    [Serializable, ProtoContract(Name="SCWheelFriendList")]
    public class SCWheelFriendList : MsgBase
    {
        /// <summary>
        /// Created with the instance and readonly, so enemyList is never null and decoded entries
        /// are added into this list.
        /// </summary>
        private readonly List<MEnemyInfo> _enemyList = new List<MEnemyInfo>();
      
        public override int _msgid()
        {
            return 0x269;
        }

        /// <summary>
        /// Each MEnemyInfo is written as its own tag-1 entry; an empty list produces an empty body,
        /// the same bytes as an instance that was never filled.
        /// </summary>
        [ProtoMember(1, Name="enemyList", DataFormat=DataFormat.Default)]
        public List<MEnemyInfo> enemyList
        {
            get
            {
                return this._enemyList;
            }
        }
    }
}

namespace Assets.Scripts.Game.Message
{
    using ProtoBuf;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Xml.Serialization;

    /// <summary>
    /// No fields, so the body is empty; its id 0x321 lies outside the consecutive 0x262 to 0x269
    /// run of the other classes here.
    /// </summary>
    [Serializable, ProtoContract(Name="CSReqDigMineInfo")]
    public class CSReqDigMineInfo : MsgBase
    {
        public override int _msgid()
        {
            return 0x321;
        }
    }
}
