/*
 * Shows the full title and content of the notice passed as the window's Data. The go button
 * appears only when the notice has a URL, and clicking it opens that URL with Application.OpenURL.
 * The button's vertical position is adjusted so long content does not overlap it.
 */
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Core.World.UI;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Notice
{
    class WindowNoticeDetail : TweenWindow
    {
        private UILabel contentLabel;
        private UILabel titleLabel;

        private IconButton goBtn;

        private UIScrollView scrollView;

        private Message.MNoticeInfo noticeInfo;
        public WindowNoticeDetail()
            : base()
        {
            
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            titleLabel = FindChildComponent<UILabel>("Label_Title");
            contentLabel = FindChildComponent<UILabel>("Label_Content");
            scrollView = FindChildComponent<UIScrollView>("Scroll View");
            goBtn = FindChildComponent<IconButton>("IconButton_Go");

            AddChildMouseClickEvent("IconButton_Close", OnClose);
            UIView.AddMouseClickEvent(goBtn.gameObject, OnOpenURL);
        }

        protected override void OnShow()
        {
            base.OnShow();
            noticeInfo = Data as Message.MNoticeInfo;
            titleLabel.text = noticeInfo.title;

            // Literal backslash-n sequences in the content are turned into real line breaks before
            // display.
            string content = noticeInfo.content.Replace("\\n", "\n");
            contentLabel.text = string.Format("[6D411BFF]{0}[-]", content);

            goBtn.gameObject.SetActive(!string.IsNullOrEmpty(noticeInfo.url));

            const float goBtnPosY = -170;//没有值内容是一行文字的高度
            float showGoBtnPosY = goBtnPosY;
            // Below a label height of 400, the button stays at y = -170. Otherwise it goes 50
            // below the label's y minus its height; for example, a label at y = 200 with height
            // 500 puts it at -350.
            if (contentLabel.height >= 400)
            {
                //内容有值，确定当前Y坐标
                Vector3 contentLabelPos = contentLabel.transform.localPosition;
                showGoBtnPosY = contentLabelPos.y - contentLabel.height - 50;
            }

            goBtn.transform.localPosition = new Vector3(0, showGoBtnPosY);
        }

        private void OnOpenURL(object sender, System.EventArgs e)
        {
            // Reached only through the go button, which is visible only when url is non-empty.
            Application.OpenURL(noticeInfo.url);
        }

        private void OnClose(object sender, System.EventArgs e)
        {
            Hide();
        }
    }
}
