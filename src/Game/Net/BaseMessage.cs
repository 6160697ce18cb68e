using System;
using System.IO;

namespace Assets.Scripts.Game.Net
{
    /// <summary>
    /// One frame on the wire: a 2-byte big-endian length that counts the 4-byte header too, a
    /// 2-byte big-endian message type, then the body. Subclasses write or read only the body.
    /// </summary>
    public abstract class BaseMessage
    {
        public const int HeaderLength = 4;

        private MemoryStream body;
        private byte[] frame;
        private int readPos;

        public abstract short GetMsgType();

        protected abstract void WriteImpl();

        protected abstract void ReadImpl();

        /// <summary>
        /// The whole frame: header, then the body WriteImpl wrote.
        /// </summary>
        public byte[] Encode()
        {
            body = new MemoryStream();
            WriteImpl();
            int length = HeaderLength + GetWritePos();
            short msgType = GetMsgType();
            byte[] result = new byte[length];
            result[0] = (byte)(length >> 8);
            result[1] = (byte)length;
            result[2] = (byte)(msgType >> 8);
            result[3] = (byte)msgType;
            Array.Copy(body.GetBuffer(), 0, result, HeaderLength, length - HeaderLength);
            return result;
        }

        /// <summary>
        /// Reads one whole frame, header included; ReadImpl reads the body.
        /// </summary>
        public void Decode(byte[] data)
        {
            frame = data;
            readPos = HeaderLength;
            ReadImpl();
        }

        /// <summary>
        /// The frame's length from its header, header included.
        /// </summary>
        protected int GetMsgLength()
        {
            return (frame[0] << 8) | frame[1];
        }

        protected byte[] ReadBytes(int count)
        {
            byte[] bytes = new byte[count];
            Array.Copy(frame, GetReadPos(), bytes, 0, count);
            readPos += count;
            return bytes;
        }

        protected void WriteBytes(byte[] bytes)
        {
            body.Write(bytes, 0, bytes.Length);
        }

        protected virtual int GetReadPos()
        {
            return readPos;
        }

        protected virtual int GetWritePos()
        {
            return (int)body.Length;
        }
    }
}
