/*
 * Checks how game messages are framed. A message encoded the way the client sends it is decoded by
 * MessageDecodeUtils into a ProtoBufSCMessage that holds a message of the same type with the same
 * fields, so both directions use one wire format. Each frame starts with two big-endian bytes
 * giving its total length, then two bytes giving its message type.
 */
using System.Collections;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Net;
using Xunit;

namespace Game.Tests.Net
{
    public class FramingTests
    {
        [Fact]
        public void CsFrameReadsBackAsIncomingMessageWithTheSameFields()
        {
            CSReqOrderId sent = new CSReqOrderId();
            sent.productId = "coins_1";
            sent.provider = "dev";
            byte[] frame = new ProtoBufCSMessage(sent).Encode();

            // The length counts the whole frame, header included, so a 40-byte frame would start
            // 0x00 0x28.
            Assert.Equal(frame.Length, (frame[0] << 8) | frame[1]);
            Assert.Equal(MessageType.CSReqOrderId, (frame[2] << 8) | frame[3]);

            Queue queue = new Queue();
            MessageDecodeUtils.DecodeGameMsg(frame, frame.Length, queue);

            // Exactly one item must be queued: the decoder adds nothing beyond the single frame it
            // was given.
            ProtoBufSCMessage received = Assert.IsType<ProtoBufSCMessage>(Assert.Single(queue.ToArray()));
            CSReqOrderId content = Assert.IsType<CSReqOrderId>(received.GetContent());
            Assert.Equal("coins_1", content.productId);
            Assert.Equal("dev", content.provider);
        }

        [Fact]
        public void SeveralFramesInOneBodyAreEachDecodedAndAPartialTailIsLeft()
        {
            CSReqOrderId first = new CSReqOrderId();
            first.productId = "a";
            first.provider = "dev";
            CSReqOrderId second = new CSReqOrderId();
            second.productId = "b";
            second.provider = "dev";
            byte[] one = new ProtoBufCSMessage(first).Encode();
            byte[] two = new ProtoBufCSMessage(second).Encode();
            // The five spare bytes stay zero except for the two length bytes set below, so the
            // tail reads as the start of a frame whose type bytes are zero.
            byte[] body = new byte[one.Length + two.Length + 5];
            one.CopyTo(body, 0);
            two.CopyTo(body, one.Length);
            // A frame that says 0x20 bytes but stops after 5: the loop must stop, not throw.
            body[body.Length - 5] = 0;
            body[body.Length - 4] = 0x20;

            Queue queue = new Queue();
            MessageDecodeUtils.DecodeGameMsg(body, body.Length, queue);

            // Frames come out in the order they were written, and the short tail adds nothing to
            // the queue.
            Assert.Equal(2, queue.Count);
            Assert.Equal("a", ((CSReqOrderId)((ProtoBufSCMessage)queue.Dequeue()).GetContent()).productId);
            Assert.Equal("b", ((CSReqOrderId)((ProtoBufSCMessage)queue.Dequeue()).GetContent()).productId);
        }
    }
}
