/*
 * Lists notices held by NoticeModelLocator. On show, the window hides itself if there is no notice
 * list; otherwise it fills the list with UINoticeItem rows. While attached, each "SCAllNotice"
 * notification refills the list from the locator. The confirm and close buttons both just hide the
 * window.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;

namespace Assets.Scripts.Game.Moudles.Notice
{
    class WindowNotice : TweenWindow
    {
        private UIMoveList list;
        public WindowNotice()
            : base()
        { 
            
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            list = FindChildComponent<UIMoveList>("List");

            SimpleButton btn = FindChildComponent<SimpleButton>("SimpleButton_Ok");
            btn.Label = Lang.GetValue(MoudleName.common, "confirm");
            UIView.AddMouseClickEvent(btn.gameObject, OnClose);
            AddChildMouseClickEvent("IconButton_Close", OnClose);
        }

        protected override void OnShow()
        {
            base.OnShow();

            // Only a null list closes the window; an empty list is still shown.
            if (NoticeModelLocator.Singleton.NiticeInfos == null)
            {
                Hide();
                return;
            }
            SCAllNotice();
        }

        /// <summary>
        /// The default null argument lets OnShow call this directly; the message is ignored and the
        /// data is always reread from the locator.
        /// </summary>
        private void SCAllNotice(MessageObject eb = null)
        {
            list.SetDataProvider<UINoticeItem, Message.MNoticeInfo>(NoticeModelLocator.Singleton.NiticeInfos);
        }

        protected override void OnAttachEvent()
        {
            base.OnAttachEvent();
            // Paired with the unsubscribe in OnDetachEvent, so refreshes arrive only while the
            // window is attached.
            NotificationManager.Instance.Subscribe("SCAllNotice", SCAllNotice);
        }

        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();
            NotificationManager.Instance.UnSubscribe("SCAllNotice", SCAllNotice);
        }

        private void OnClose(object sender, System.EventArgs e)
        {
            Hide();
        }
    }
}
