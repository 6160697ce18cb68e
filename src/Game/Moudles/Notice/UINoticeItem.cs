/*
 * Shows one notice row with its title and preview text, plus at most one of two state labels
 * chosen by the notice's state. Clicking anywhere on the row toggles the detail window, passing
 * the same notice object.
 */
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;

namespace Assets.Scripts.Game.Moudles.Notice
{
    class UINoticeItem : ListItem
    {
        private UILabel titleLabel;
        private UILabel state1Label;//逻辑里面设置成活动状态
        private UILabel state2Label;
        private UILabel contentLabel;

        private MNoticeInfo noticeInfo;

        public UINoticeItem()
            : base()
        {
            Load("Notice/UINoticeItem");
        }   
        
        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            titleLabel = FindChildComponent<UILabel>("Label_Title");
            state1Label = FindChildComponent<UILabel>("Label_State1");
            state2Label = FindChildComponent<UILabel>("Label_State2");
            contentLabel = FindChildComponent<UILabel>("Label_Content");

            UIView.AddMouseClickEvent(ViewRoot, OnItemClick);
        }

        protected override void OnData()
        {
            base.OnData();
            noticeInfo = Data as MNoticeInfo;
            titleLabel.text = noticeInfo.title;
            // Each label shows only when the state equals its enum value, so any other state hides
            // both.
            state1Label.gameObject.SetActive(noticeInfo.state == (int)NoticeType.ACTIVE);
            state2Label.gameObject.SetActive(noticeInfo.state == (int)NoticeType.KING);

            contentLabel.text = noticeInfo.preContent;
        }

        protected override void OnItemClick(object sender, System.EventArgs e)
        {
            // noticeInfo becomes the detail window's Data, which WindowNoticeDetail reads in its
            // OnShow.
            WindowManager.ToggleView((int)WindowEnum.WindowNoticeDetail, noticeInfo);
        }
    }
}
