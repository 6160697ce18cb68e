/*
 * Carries an optional version string, a repeated notice list and an optional new-flag. Each
 * optional field lives in a nullable backing field, so its getter can return a default while the
 * Specified property reports whether the server sent it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Every notice, their version and whether any is new.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCAllNotice")]
    public class SCAllNotice : MsgBase
    {
        private string _version;
        private readonly List<MNoticeInfo> _noticeInfos = new List<MNoticeInfo>();
        private bool? _hasNew;

        public SCAllNotice()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "version", DataFormat = DataFormat.Default)]
        public string version
        {
            // An absent version reads as an empty string; check versionSpecified to tell that
            // apart from a version sent empty.
            get { return _version ?? ""; }
            set { _version = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool versionSpecified
        {
            get { return _version != null; }
            // Setting versionSpecified true on an unset version stores the empty string from the
            // getter; setting it false puts null back.
            set { if (value == (_version == null)) _version = value ? version : (string)null; }
        }

        private bool ShouldSerializeversion() { return versionSpecified; }

        private void Resetversion() { versionSpecified = false; }

        [ProtoMember(2, Name = "noticeInfos", DataFormat = DataFormat.Default)]
        public List<MNoticeInfo> noticeInfos
        {
            get { return _noticeInfos; }
        }

        [ProtoMember(3, IsRequired = false, Name = "hasNew", DataFormat = DataFormat.Default)]
        public bool hasNew
        {
            get { return _hasNew ?? default(bool); }
            set { _hasNew = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool hasNewSpecified
        {
            get { return _hasNew != null; }
            set { if (value == (_hasNew == null)) _hasNew = value ? hasNew : (bool?)null; }
        }

        private bool ShouldSerializehasNew() { return hasNewSpecified; }

        /// <summary>
        /// Reset plus the member name is the System.ComponentModel pattern for restoring a default;
        /// here it marks the flag as not sent.
        /// </summary>
        private void ResethasNew() { hasNewSpecified = false; }

        public override int _msgid()
        {
            return 2303;
        }
    }
}
