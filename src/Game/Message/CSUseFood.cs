/*
 * Request holding one optional id, reported as message id 1309. id is sent only after being
 * assigned, because idSpecified and ShouldSerializeid test whether the nullable field holds a
 * value.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Feeds a pet; the reply is SCUseFood.
    /// </summary>
    [Serializable, ProtoContract(Name = "CSUseFood")]
    public class CSUseFood : MsgBase
    {
        private int? _id;

        public CSUseFood()
        {
        }

        /// <summary>
        /// Id of the pet to feed.
        /// </summary>
        [ProtoMember(1, IsRequired = false, Name = "id", DataFormat = DataFormat.TwosComplement)]
        public int id
        {
            // Returns 0 when unset.
            get { return _id ?? default(int); }
            set { _id = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool idSpecified
        {
            get { return _id != null; }
            // Setting true on an unset id stores 0; setting false clears it; other calls change
            // nothing.
            set { if (value == (_id == null)) _id = value ? id : (int?)null; }
        }

        private bool ShouldSerializeid() { return idSpecified; }

        private void Resetid() { idSpecified = false; }

        public override int _msgid()
        {
            return 1309;
        }
    }
}
