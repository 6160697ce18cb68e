/*
 * Holds the player's character record as a protobuf message with fifteen optional fields. The
 * fourteen int, long and string fields share one scheme: a nullable or reference backing field, a
 * property that reads as 0 or "" while it is null, a Specified flag that reports presence, and
 * private ShouldSerialize and Reset methods that let the serializer skip unset fields. Field 15 is
 * a nested message with no Specified flag; it is written only when not null and reads back as null
 * when absent. Whether a field is present is therefore tracked apart from its value.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The player's own character data; each field is sent only when it changed.
    /// </summary>
    [Serializable, ProtoContract(Name = "MCharacter")]
    public class MCharacter
    {
        /// <summary>
        /// String fields use null as unset. The setter stores what it is given, so assigning null
        /// clears the field and drops it from output, while assigning "" keeps it set and sends an
        /// empty string.
        /// </summary>
        private string _id;
        private string _name;
        /// <summary>
        /// Nullable ints use null as unset. Reading gives 0, so a caller that must tell a received
        /// 0 from an absent field checks energySpecified instead.
        /// </summary>
        private int? _energy;
        private int? _star;
        private int? _photoId;
        private int? _goldofcharge;
        private int? _goldofgift;
        private int? _flag;
        private int? _shield;
        /// <summary>
        /// A nullable long sent as tag 10. The property reads 0L when unset, so presence must be
        /// checked through lastUpdateEnergyTImeSpecified.
        /// </summary>
        private long? _lastUpdateEnergyTIme;
        private int? _wanted;
        private int? _petSnacks;
        private int? _banana;
        private int? _title;
        /// <summary>
        /// A plain reference with no presence flag: null both means unset and is what the property
        /// returns, so callers must null-check it.
        /// </summary>
        private MMonthCardInfo _monthCardInfo;

        public MCharacter()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "id", DataFormat = DataFormat.Default)]
        public string id
        {
            // Returns "" rather than null while unset, so readers never see null here. They also
            // cannot tell unset from empty without idSpecified.
            get { return this._id ?? ""; }
            set { this._id = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool idSpecified
        {
            get { return this._id != null; }
            // Setting true while unset stores "" (the getter's fallback), and setting false clears
            // to null. Setting the flag to the state it already has does nothing, so an existing
            // id is kept.
            set { if (value == (this._id == null)) this._id = value ? this.id : (string)null; }
        }

        /// <summary>
        /// protobuf-net calls ShouldSerializeid, found by name, to decide whether to write tag 1;
        /// returning the Specified flag leaves an unset id out.
        /// </summary>
        private bool ShouldSerializeid() { return idSpecified; }

        /// <summary>
        /// Found by name by System.ComponentModel property tools and protobuf-net to return the
        /// field to unset; renaming the property without renaming this breaks that link.
        /// </summary>
        private void Resetid() { idSpecified = false; }

        [ProtoMember(2, IsRequired = false, Name = "name", DataFormat = DataFormat.Default)]
        public string name
        {
            get { return this._name ?? ""; }
            set { this._name = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool nameSpecified
        {
            get { return this._name != null; }
            set { if (value == (this._name == null)) this._name = value ? this.name : (string)null; }
        }

        private bool ShouldSerializename() { return nameSpecified; }

        private void Resetname() { nameSpecified = false; }

        /// <summary>
        /// TwosComplement writes a plain varint. Small non-negative values take one or two bytes,
        /// while any negative value takes ten.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "energy", DataFormat = DataFormat.TwosComplement)]
        public int energy
        {
            get { return this._energy ?? default(int); }
            set { this._energy = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool energySpecified
        {
            get { return this._energy != null; }
            // Example: with _energy null, setting energySpecified to true makes energy 0 and sent.
            // With energy already 30, setting it to true changes nothing, and setting it to false
            // drops the 30.
            set { if (value == (this._energy == null)) this._energy = value ? this.energy : (int?)null; }
        }

        private bool ShouldSerializeenergy() { return energySpecified; }

        private void Resetenergy() { energySpecified = false; }

        [ProtoMember(4, IsRequired = false, Name = "star", DataFormat = DataFormat.TwosComplement)]
        public int star
        {
            get { return this._star ?? default(int); }
            set { this._star = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool starSpecified
        {
            get { return this._star != null; }
            set { if (value == (this._star == null)) this._star = value ? this.star : (int?)null; }
        }

        private bool ShouldSerializestar() { return starSpecified; }

        private void Resetstar() { starSpecified = false; }

        [ProtoMember(5, IsRequired = false, Name = "photoId", DataFormat = DataFormat.TwosComplement)]
        public int photoId
        {
            get { return this._photoId ?? default(int); }
            set { this._photoId = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool photoIdSpecified
        {
            get { return this._photoId != null; }
            set { if (value == (this._photoId == null)) this._photoId = value ? this.photoId : (int?)null; }
        }

        private bool ShouldSerializephotoId() { return photoIdSpecified; }

        private void ResetphotoId() { photoIdSpecified = false; }

        [ProtoMember(6, IsRequired = false, Name = "goldofcharge", DataFormat = DataFormat.TwosComplement)]
        public int goldofcharge
        {
            get { return this._goldofcharge ?? default(int); }
            set { this._goldofcharge = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool goldofchargeSpecified
        {
            get { return this._goldofcharge != null; }
            // The same toggle as the other fields. Turning the flag off discards any held amount,
            // so a later read returns 0 and nothing is written for tag 6.
            set { if (value == (this._goldofcharge == null)) this._goldofcharge = value ? this.goldofcharge : (int?)null; }
        }

        private bool ShouldSerializegoldofcharge() { return goldofchargeSpecified; }

        private void Resetgoldofcharge() { goldofchargeSpecified = false; }

        [ProtoMember(7, IsRequired = false, Name = "goldofgift", DataFormat = DataFormat.TwosComplement)]
        public int goldofgift
        {
            get { return this._goldofgift ?? default(int); }
            set { this._goldofgift = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool goldofgiftSpecified
        {
            get { return this._goldofgift != null; }
            set { if (value == (this._goldofgift == null)) this._goldofgift = value ? this.goldofgift : (int?)null; }
        }

        private bool ShouldSerializegoldofgift() { return goldofgiftSpecified; }

        private void Resetgoldofgift() { goldofgiftSpecified = false; }

        [ProtoMember(8, IsRequired = false, Name = "flag", DataFormat = DataFormat.TwosComplement)]
        public int flag
        {
            // Reads 0 while unset; flagSpecified tells an absent value from a received 0.
            get { return this._flag ?? default(int); }
            set { this._flag = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool flagSpecified
        {
            get { return this._flag != null; }
            set { if (value == (this._flag == null)) this._flag = value ? this.flag : (int?)null; }
        }

        private bool ShouldSerializeflag() { return flagSpecified; }

        private void Resetflag() { flagSpecified = false; }

        [ProtoMember(9, IsRequired = false, Name = "shield", DataFormat = DataFormat.TwosComplement)]
        public int shield
        {
            get { return this._shield ?? default(int); }
            set { this._shield = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool shieldSpecified
        {
            get { return this._shield != null; }
            set { if (value == (this._shield == null)) this._shield = value ? this.shield : (int?)null; }
        }

        private bool ShouldSerializeshield() { return shieldSpecified; }

        private void Resetshield() { shieldSpecified = false; }

        [ProtoMember(10, IsRequired = false, Name = "lastUpdateEnergyTIme", DataFormat = DataFormat.TwosComplement)]
        public long lastUpdateEnergyTIme
        {
            // Falls back to 0L while unset, so code comparing this with a current time must first
            // check lastUpdateEnergyTImeSpecified.
            get { return this._lastUpdateEnergyTIme ?? default(long); }
            set { this._lastUpdateEnergyTIme = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool lastUpdateEnergyTImeSpecified
        {
            get { return this._lastUpdateEnergyTIme != null; }
            // Uses the same toggle rule with a long?: turning the flag on while unset stores 0L,
            // and turning it off clears the value.
            set { if (value == (this._lastUpdateEnergyTIme == null)) this._lastUpdateEnergyTIme = value ? this.lastUpdateEnergyTIme : (long?)null; }
        }

        private bool ShouldSerializelastUpdateEnergyTIme() { return lastUpdateEnergyTImeSpecified; }

        private void ResetlastUpdateEnergyTIme() { lastUpdateEnergyTImeSpecified = false; }

        [ProtoMember(11, IsRequired = false, Name = "wanted", DataFormat = DataFormat.TwosComplement)]
        public int wanted
        {
            get { return this._wanted ?? default(int); }
            set { this._wanted = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool wantedSpecified
        {
            get { return this._wanted != null; }
            set { if (value == (this._wanted == null)) this._wanted = value ? this.wanted : (int?)null; }
        }

        private bool ShouldSerializewanted() { return wantedSpecified; }

        private void Resetwanted() { wantedSpecified = false; }

        [ProtoMember(12, IsRequired = false, Name = "petSnacks", DataFormat = DataFormat.TwosComplement)]
        public int petSnacks
        {
            get { return this._petSnacks ?? default(int); }
            set { this._petSnacks = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool petSnacksSpecified
        {
            get { return this._petSnacks != null; }
            set { if (value == (this._petSnacks == null)) this._petSnacks = value ? this.petSnacks : (int?)null; }
        }

        private bool ShouldSerializepetSnacks() { return petSnacksSpecified; }

        private void ResetpetSnacks() { petSnacksSpecified = false; }

        [ProtoMember(13, IsRequired = false, Name = "banana", DataFormat = DataFormat.TwosComplement)]
        public int banana
        {
            get { return this._banana ?? default(int); }
            set { this._banana = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool bananaSpecified
        {
            get { return this._banana != null; }
            set { if (value == (this._banana == null)) this._banana = value ? this.banana : (int?)null; }
        }

        private bool ShouldSerializebanana() { return bananaSpecified; }

        private void Resetbanana() { bananaSpecified = false; }

        [ProtoMember(14, IsRequired = false, Name = "title", DataFormat = DataFormat.TwosComplement)]
        public int title
        {
            // Reads 0 while unset; assigning any value, 0 included, makes tag 14 present on the
            // next write.
            get { return this._title ?? default(int); }
            set { this._title = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool titleSpecified
        {
            get { return this._title != null; }
            set { if (value == (this._title == null)) this._title = value ? this.title : (int?)null; }
        }

        private bool ShouldSerializetitle() { return titleSpecified; }

        private void Resettitle() { titleSpecified = false; }

        /// <summary>
        /// DefaultValue(null) marks null as the default, so a null card is not written; a present
        /// one is written as a nested message under tag 15.
        /// </summary>
        [ProtoMember(15, IsRequired = false, Name = "monthCardInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
        public MMonthCardInfo monthCardInfo
        {
            get { return this._monthCardInfo; }
            // Assigning null here is the only way to remove the card; there is no Specified or
            // Reset pair for it.
            set { this._monthCardInfo = value; }
        }
    }
}
