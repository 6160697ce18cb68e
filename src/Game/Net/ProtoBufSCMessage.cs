/*
 * Holds an incoming message whose type code is known before its body is read. ReadImpl takes the
 * message length minus four as the payload size, so a length of 20 yields 16 bytes, and passes
 * those bytes and the type code to MsgParser. A payload of zero or less, or a logged parse
 * exception, leaves content null. The write members throw, and ToString gives "null" until content
 * is set.
 */
using System;
using System.IO;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Core.Utils;

namespace Assets.Scripts.Game.Net {
    public class ProtoBufSCMessage : BaseMessage {
        MsgBase content;
        readonly short msgType;

        public ProtoBufSCMessage(short msgType) {
            this.msgType = msgType;
        }

        public MsgBase GetContent() {
            return content;
        }

        protected override void ReadImpl() {
            try {
                int packageLen = GetMsgLength() - 4;
                if (packageLen <= 0) {
                    return;
                }
                byte[] bytes = ReadBytes(packageLen);
                MemoryStream ms = new MemoryStream(bytes);
                content = MsgParser.Parse(msgType, ms);
                ms.Close();
            } catch (Exception e) {
                GameLogger.LogError(e.ToString());
            }
        }

        public override short GetMsgType() {
            return msgType;
        }

		protected override void WriteImpl() {
			throw new  UnauthorizedAccessException();
		}

		protected override int GetWritePos() {
			throw new UnauthorizedAccessException();
		}

        public override string ToString() {
            if (content != null) {
                return content.ToString();
            }
            return "null";
        }
    }
}
