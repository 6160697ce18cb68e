/*
 * Pairs a repeated list of friends already invited with an optional flag. An absent flag reads as
 * false, so isCanInviteSpecified is what tells "not sent" from "sent false".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Invite activity: the friends invited so far and whether more may be invited.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCActivityInvite")]
    public class SCActivityInvite : MsgBase
    {
        private readonly List<MActivityFriendInfo> _hasInvitedSuccessList = new List<MActivityFriendInfo>();
        private bool? _isCanInvite;

        public SCActivityInvite()
        {
        }

        [ProtoMember(1, Name = "hasInvitedSuccessList", DataFormat = DataFormat.Default)]
        public List<MActivityFriendInfo> hasInvitedSuccessList
        {
            get { return _hasInvitedSuccessList; }
        }

        [ProtoMember(2, IsRequired = false, Name = "isCanInvite", DataFormat = DataFormat.Default)]
        public bool isCanInvite
        {
            get { return _isCanInvite ?? default(bool); }
            set { _isCanInvite = value; }
        }

        /// <summary>
        /// XmlIgnore and Browsable(false) keep this helper out of XML output and property grids; it
        /// only exposes whether the nullable field holds a value.
        /// </summary>
        [XmlIgnore, Browsable(false)]
        public bool isCanInviteSpecified
        {
            get { return _isCanInvite != null; }
            set { if (value == (_isCanInvite == null)) _isCanInvite = value ? isCanInvite : (bool?)null; }
        }

        /// <summary>
        /// protobuf-net looks for ShouldSerialize plus the member name, so the flag is written only
        /// while it holds a value.
        /// </summary>
        private bool ShouldSerializeisCanInvite() { return isCanInviteSpecified; }

        private void ResetisCanInvite() { isCanInviteSpecified = false; }

        public override int _msgid()
        {
            return 1710;
        }
    }
}
