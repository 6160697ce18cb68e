namespace Assets.Scripts.Core.Manager
{
    /// <summary>
    /// One delivered notification: its key and the value(s) it was raised with.
    /// </summary>
    public class MessageObject
    {
        public MessageObject(string msgName, object msgValue)
        {
            MsgName = msgName;
            MsgValue = msgValue;
        }

        /// <summary>
        /// The key the notification was raised under.
        /// </summary>
        public string MsgName { get; private set; }

        /// <summary>
        /// The value raised: null for none, the value itself for one, an object[] for several.
        /// </summary>
        public object MsgValue { get; private set; }
    }
}
