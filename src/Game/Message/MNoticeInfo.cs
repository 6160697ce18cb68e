/*
 * Carries one notice record through protobuf-net, with every field optional. Four of the five
 * fields are strings that read as an empty string when absent, so display code can use them
 * without null checks. The Specified members still show whether each one was actually sent. state
 * is the only numeric field and reads as 0 when absent. The ShouldSerialize and Reset methods tie
 * each presence flag into serialization, so absent fields are left off the wire.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// One notice: title, short and full text, kind and link.
    /// </summary>
    [Serializable, ProtoContract(Name = "MNoticeInfo")]
    public class MNoticeInfo
    {
        /// <summary>
        /// The backing strings stay null until assigned or decoded; null is how absence is
        /// recorded.
        /// </summary>
        private string _title;
        private string _preContent;
        private string _content;
        private int? _state;
        private string _url;

        public MNoticeInfo()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "title", DataFormat = DataFormat.Default)]
        public string title
        {
            // An absent title returns ""; assigning null clears presence, while assigning "" keeps
            // the field present.
            get { return _title ?? ""; }
            set { _title = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool titleSpecified
        {
            get { return _title != null; }
            // Turning the flag on for an absent title stores an empty string, which is then
            // written as a present, empty field.
            set { if (value == (_title == null)) _title = value ? title : (string)null; }
        }

        private bool ShouldSerializetitle() { return titleSpecified; }

        private void Resettitle() { titleSpecified = false; }

        /// <summary>
        /// Short text shown in the list.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "preContent", DataFormat = DataFormat.Default)]
        public string preContent
        {
            get { return _preContent ?? ""; }
            set { _preContent = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool preContentSpecified
        {
            get { return _preContent != null; }
            set { if (value == (_preContent == null)) _preContent = value ? preContent : (string)null; }
        }

        private bool ShouldSerializepreContent() { return preContentSpecified; }

        private void ResetpreContent() { preContentSpecified = false; }

        /// <summary>
        /// Full text; a written \n marks a line break.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "content", DataFormat = DataFormat.Default)]
        public string content
        {
            // The getter returns the stored text unchanged and does no line-break conversion
            // itself.
            get { return _content ?? ""; }
            set { _content = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool contentSpecified
        {
            get { return _content != null; }
            set { if (value == (_content == null)) _content = value ? content : (string)null; }
        }

        private bool ShouldSerializecontent() { return contentSpecified; }

        private void Resetcontent() { contentSpecified = false; }

        /// <summary>
        /// Notice kind, as NoticeType numbers them.
        /// </summary>
        [ProtoMember(4, IsRequired = false, Name = "state", DataFormat = DataFormat.TwosComplement)]
        public int state
        {
            // An absent state reads as 0, the same as an explicit 0; stateSpecified separates the
            // two.
            get { return _state ?? default(int); }
            set { _state = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool stateSpecified
        {
            get { return _state != null; }
            set { if (value == (_state == null)) _state = value ? state : (int?)null; }
        }

        private bool ShouldSerializestate() { return stateSpecified; }

        private void Resetstate() { stateSpecified = false; }

        /// <summary>
        /// Link opened from the notice; empty for none.
        /// </summary>
        [ProtoMember(5, IsRequired = false, Name = "url", DataFormat = DataFormat.Default)]
        public string url
        {
            // Absent and empty both read as "" here; urlSpecified is still true for an empty
            // string that was actually sent.
            get { return _url ?? ""; }
            set { _url = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool urlSpecified
        {
            get { return _url != null; }
            set { if (value == (_url == null)) _url = value ? url : (string)null; }
        }

        /// <summary>
        /// Only a present url is written, so a null url round-trips as absent rather than as an
        /// empty field.
        /// </summary>
        private bool ShouldSerializeurl() { return urlSpecified; }

        private void Reseturl() { urlSpecified = false; }
    }
}
