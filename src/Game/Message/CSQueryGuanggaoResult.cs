/*
 * Bundles three optional values, a 64-bit t, a gensign string and a param string, as protobuf
 * fields 1 to 3. Each has its own nullable backing field, a default-returning getter, a Specified
 * flag and a ShouldSerialize method, so each is written only once assigned. The class computes
 * nothing itself and leaves t and gensign for the caller to fill.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Reports a watched rewarded ad, signed; the reply is SCQueryGuanggaoResult.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSQueryGuanggaoResult")]
    public class CSQueryGuanggaoResult : MsgBase
    {
        /// <summary>
        /// Nullable so that a t of 0 that was assigned is still written, while an untouched t is
        /// left out.
        /// </summary>
        private long? _t;
        private string _gensign;
        private string _param;

        public CSQueryGuanggaoResult()
        {
        }

        /// <summary>
        /// Server time of the report, in milliseconds; part of the signature.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "t", DataFormat = DataFormat.TwosComplement)]
        public long t
        {
            get { return _t ?? default(long); }
            set { _t = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool tSpecified
        {
            get { return _t != null; }
            // Flipping to true on an unset t stores 0, which then goes out as field 1 with that
            // value. Flipping to false nulls it.
            set { if (value == (_t == null)) _t = value ? t : (long?)null; }
        }

        private bool ShouldSerializet() { return tSpecified; }

        private void Resett() { tSpecified = false; }

        /// <summary>
        /// MD5 signature made with the login key and t.
        /// </summary>
        [ProtoMember(2, IsRequired = false, Name = "gensign", DataFormat = DataFormat.Default)]
        public string gensign
        {
            get { return _gensign ?? ""; }
            set { _gensign = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool gensignSpecified
        {
            get { return _gensign != null; }
            // Setting this false after gensign was assigned discards the signature string, and
            // gensign then reads as an empty string.
            set { if (value == (_gensign == null)) _gensign = value ? gensign : (string)null; }
        }

        private bool ShouldSerializegensign() { return gensignSpecified; }

        private void Resetgensign() { gensignSpecified = false; }

        /// <summary>
        /// The ad placement as text.
        /// </summary>
        [ProtoMember(3, IsRequired = false, Name = "param", DataFormat = DataFormat.Default)]
        public string param
        {
            get { return _param ?? ""; }
            set { _param = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool paramSpecified
        {
            get { return _param != null; }
            set { if (value == (_param == null)) _param = value ? param : (string)null; }
        }

        private bool ShouldSerializeparam() { return paramSpecified; }

        private void Resetparam() { paramSpecified = false; }

        public override int _msgid()
        {
            return 1009;
        }
    }
}
