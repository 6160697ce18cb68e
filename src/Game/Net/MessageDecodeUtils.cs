/*
 * Splits received bytes into length-prefixed frames, turns each into a ProtoBufSCMessage through
 * SCMessageRecognizor, decodes it and enqueues it under the queue's SyncRoot lock. Each call goes
 * through one static 32 KB ByteBuffer and one recognizer shared by all callers.
 */
using Assets.Scripts.Core.Utils;
using System;
using System.Collections;
using System.Collections.Generic;

namespace Assets.Scripts.Game.Net
{
public class MessageDecodeUtils
{
    private static readonly ByteBuffer recMsgBuf = new ByteBuffer(32 * 1024);
    private static readonly SCMessageRecognizor msgRecognizer = new SCMessageRecognizor();
        
    public static void DecodeGameMsg(byte[] receiveBytes, int size, Queue msgQueue)
    {
        DecodeMsg(receiveBytes, size, msgQueue, recMsgBuf);
    }

    private static void DecodeMsg(byte[] receiveBytes, int size, Queue msgQueue, ByteBuffer msgBuf)
    {
        if (size <= 0)
        {
            return;
        }

        msgBuf.Clear();
        msgBuf.Put(receiveBytes, size);
        msgBuf.Flip();

        while (msgBuf.Remaining() >= 4)
        {
            long pos = msgBuf.Position();

            byte[] headerBytes = new byte[2];
            msgBuf.Get(headerBytes);

            // The 2-byte length is big-endian and counts the header itself: bytes 00 10 reverse to
            // 10 00, BitConverter reads 16 on a little-endian host, the position returns to the
            // frame start, and 16 bytes including the header are read.
            Array.Reverse(headerBytes);
            short msgLength = BitConverter.ToInt16(headerBytes, 0);

            // A zero or negative length skips only the 2 header bytes already read and tries the
            // next pair.
            if (msgLength <= 0)
            {
                continue;
            }

            msgBuf.SetPosition(pos);

            // A frame longer than the bytes left ends the loop, leaving that partial frame in the
            // buffer.
            if (msgLength > msgBuf.Remaining())
            {
                break;
            }

            byte[] msgData = new byte[msgLength];
            msgBuf.Get(msgData);

            // A failed recognition or decode is logged and the loop moves on, since msgData was
            // already consumed from the buffer.
            try
            {
                ProtoBufSCMessage msg = msgRecognizer.RecognizeMsg(msgData);
                
                if (msg == null)
                {
                    GameLogger.LogError("rec msg fail: "+ msgData);
                    continue;
                }

                msg.Decode(msgData);
                if (msgQueue != null)
                {
                    lock (msgQueue.SyncRoot)
                    {
                        msgQueue.Enqueue(msg);
                    }
                }
            }
            catch (Exception ex)
            {
                GameLogger.LogError(ex.ToString());
            }

            if (!msgBuf.HasRemaining())
            {
                msgBuf.Clear();
            }
        }

        if (msgBuf.Position() != 0)
        {
            msgBuf.Compact();
        }
        else
        {
            msgBuf.SetPosition(msgBuf.Length());
        }
    }
}
}
