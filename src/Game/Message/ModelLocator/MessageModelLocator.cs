using System.Collections.Generic;

namespace Assets.Scripts.Game.Message.ModelLocator
{
    /// <summary>
    /// Lazily created shared store for the player's mail.
    /// </summary>
    internal class MessageModelLocator : Model
    {
        private static MessageModelLocator instance;

        public static MessageModelLocator Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new MessageModelLocator();
                }
                return instance;
            }
        }

        /// <summary>
        /// The mail as the server last sent it, less the mails whose reward was taken since; null
        /// before the first SCShowMessage.
        /// </summary>
        public List<MMessageInfo> messageInfos { get; set; }

        /// <summary>
        /// True when there is no mail to show.
        /// </summary>
        public bool NoHaveMessage
        {
            get { return messageInfos == null || messageInfos.Count == 0; }
        }

        /// <summary>
        /// Drops the callbacks and the instance, so the next access starts with no mail.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            instance = null;
        }
    }
}
