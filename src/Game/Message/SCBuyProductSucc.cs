/*
 * Message body with one repeated string field of product ids; a message with no ids yields an
 * empty list, not null.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Assets.Scripts.Game.Message
{
    /// <summary>
    /// Products whose purchase went through.
    /// </summary>
    [Serializable, ProtoContract(Name = "SCBuyProductSucc")]
    public class SCBuyProductSucc : MsgBase
    {
        private readonly List<string> _productIds = new List<string>();

        /// <summary>
        /// Public and parameterless so both MsgParser's Activator.CreateInstance and protobuf-net
        /// can build it.
        /// </summary>
        public SCBuyProductSucc()
        {
        }

        [ProtoMember(1, Name = "productIds", DataFormat = DataFormat.Default)]
        public List<string> productIds
        {
            get { return this._productIds; }
        }

        public override int _msgid()
        {
            return 1008;
        }
    }
}
