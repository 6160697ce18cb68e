namespace Assets.Scripts.Game.Net
{
    /// <summary>
    /// Makes the incoming message for a frame from the type in its header (bytes 2 and 3, big-endian).
    /// </summary>
    public class SCMessageRecognizor
    {
        public ProtoBufSCMessage RecognizeMsg(byte[] msgData)
        {
            if (msgData == null || msgData.Length < BaseMessage.HeaderLength)
            {
                return null;
            }
            short msgType = (short)((msgData[2] << 8) | msgData[3]);
            return new ProtoBufSCMessage(msgType);
        }
    }
}
