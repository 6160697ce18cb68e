using System;

namespace Assets.Scripts.Core.Utils
{
    /// <summary>
    /// A byte buffer with a position and a limit, the end of the bytes held. Put writes at the
    /// position (growing the buffer past its capacity), Flip turns it for reading from the start,
    /// Get reads, and Clear empties it.
    /// </summary>
    public class ByteBuffer
    {
        private byte[] buffer;
        private int position;
        private int limit;

        public ByteBuffer(int capacity)
        {
            buffer = new byte[capacity];
        }

        /// <summary>
        /// Writes the first length bytes of data at the position and moves past them.
        /// </summary>
        public void Put(byte[] data, int length)
        {
            if (position + length > buffer.Length)
            {
                Array.Resize(ref buffer, Math.Max(buffer.Length * 2, position + length));
            }
            Array.Copy(data, 0, buffer, position, length);
            position += length;
            limit = Math.Max(limit, position);
        }

        /// <summary>
        /// Fills dest from the position and moves past what was read.
        /// </summary>
        public void Get(byte[] dest)
        {
            if (dest.Length > Remaining())
            {
                throw new IndexOutOfRangeException("ByteBuffer underflow");
            }
            Array.Copy(buffer, position, dest, 0, dest.Length);
            position += dest.Length;
        }

        /// <summary>
        /// Ends writing: the limit becomes the position and reading starts from 0.
        /// </summary>
        public void Flip()
        {
            limit = position;
            position = 0;
        }

        /// <summary>
        /// Empties the buffer: nothing is left to read.
        /// </summary>
        public void Clear()
        {
            position = 0;
            limit = 0;
        }

        /// <summary>
        /// Moves the unread bytes to the start and leaves the position after them, ready to write.
        /// </summary>
        public void Compact()
        {
            int remaining = Remaining();
            Array.Copy(buffer, position, buffer, 0, remaining);
            position = remaining;
            limit = remaining;
        }

        public int Remaining()
        {
            return limit - position;
        }

        public bool HasRemaining()
        {
            return position < limit;
        }

        public long Position()
        {
            return position;
        }

        public void SetPosition(long newPosition)
        {
            position = (int)newPosition;
        }

        /// <summary>
        /// The limit: the end of the bytes held.
        /// </summary>
        public int Length()
        {
            return limit;
        }
    }
}
