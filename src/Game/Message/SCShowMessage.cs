/*
 * Carries a repeated list of message entries, held in one list created with the object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// The player's mail.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCShowMessage")]
    public class SCShowMessage : MsgBase
    {
        private readonly List<MMessageInfo> _msgInfos = new List<MMessageInfo>();

        public SCShowMessage()
        {
        }

        [ProtoMember(1, Name = "msgInfos", DataFormat = DataFormat.Default)]
        public List<MMessageInfo> msgInfos
        {
            // Empty rather than null when nothing arrives. Entries keep the order they were read
            // in.
            get { return this._msgInfos; }
        }

        public override int _msgid()
        {
            return 1402;
        }
    }
}
