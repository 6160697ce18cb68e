/*
 * Wraps an outgoing protobuf message for sending through the base message framing. WriteImpl
 * serializes the content with protobuf-net into a byte array and writes it. Any exception is
 * logged and no bytes are written. The type code is the hash of the content's _msgid(), narrowed
 * to short, and the read members throw.
 */
using System;
using System.IO;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Core.Utils;
using ProtoBuf;

namespace Assets.Scripts.Game.Net {
    public class ProtoBufCSMessage : BaseMessage {
        readonly MsgBase content;

        public ProtoBufCSMessage(MsgBase content) {
            this.content = content;
        }

        protected override void WriteImpl() {
            
            try {
                MemoryStream memory = new MemoryStream();
                Serializer.Serialize<MsgBase>(memory, content);
                byte[] buffer= memory.ToArray();
                memory.Close();
                if (buffer != null) {
                    WriteBytes(buffer);
                }
            } catch (Exception e) {
                GameLogger.Log(e.ToString());
            }
        }

        public override short GetMsgType() {
            return (short)content._msgid().GetHashCode();
        }

		protected override void ReadImpl() {
			throw new UnauthorizedAccessException();
		}

		protected override int GetReadPos() {
			throw new UnauthorizedAccessException();
		}
    }
}
