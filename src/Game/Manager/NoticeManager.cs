using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;

namespace Assets.Scripts.Game.Manager
{
    /// <summary>
    /// The game notices: asks the server for them on entering home and opens the notice window
    /// once when the server says a new one is there.
    /// </summary>
    public class NoticeManager
    {
        private static NoticeManager instance;

        private bool shownNew;

        public static NoticeManager Singleton
        {
            get
            {
                if (instance == null)
                {
                    instance = new NoticeManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// Listens for the notices and asks for those newer than the version held.
        /// </summary>
        public void Init()
        {
            NotificationManager.Instance.UnSubscribe("SCAllNotice", SCAllNotice);
            NotificationManager.Instance.Subscribe("SCAllNotice", SCAllNotice);
            var request = new CSNotice();
            request.version = NoticeModelLocator.Singleton.Version;
            NetManager.SendMessage(request);
        }

        /// <summary>
        /// Stops listening and forgets the manager.
        /// </summary>
        public void Reset()
        {
            NotificationManager.Instance.UnSubscribe("SCAllNotice", SCAllNotice);
            instance = null;
        }

        private void SCAllNotice(MessageObject eb)
        {
            NoticeModelLocator notices = NoticeModelLocator.Singleton;
            if (shownNew || !notices.hasNew || !notices.HaveNotice)
            {
                return;
            }
            shownNew = true;
            WindowManager.ShowWindow((int)WindowEnum.WindowNotice);
        }
    }
}
