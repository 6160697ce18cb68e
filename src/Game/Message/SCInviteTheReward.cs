/*
 * Carries one optional int, show, as protobuf field 1 and reports message id 1512.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// State of the invite reward; show 1 means it is already complete.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCInviteTheReward")]
    public class SCInviteTheReward : MsgBase
    {
        private int? _show;

        public SCInviteTheReward()
        {
        }

        [ProtoMember(1, IsRequired = false, Name = "show", DataFormat = DataFormat.TwosComplement)]
        public int show
        {
            // An absent show reads as 0, not 1, so a message without the field never reads as
            // complete.
            get { return this._show ?? default(int); }
            set { this._show = value; }
        }

        [XmlIgnore, Browsable(false)]
        public bool showSpecified
        {
            get { return this._show != null; }
            // Only a change of state acts: true on an absent show stores 0, and false on a present
            // one drops it back to null.
            set { if (value == (this._show == null)) this._show = value ? this.show : (int?)null; }
        }

        private bool ShouldSerializeshow() { return showSpecified; }

        private void Resetshow() { showSpecified = false; }

        public override int _msgid()
        {
            return 1512;
        }
    }
}
