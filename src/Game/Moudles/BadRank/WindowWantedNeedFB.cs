/*
 * Tells the player the wanted feature needs a Facebook connection. The cancel and close buttons
 * just hide the window. The Facebook button hides it and then starts a connection through
 * FaceBookManager with a null callback.
 */
using System; 
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Core.World.UI;


namespace Assets.Scripts.Game.Moudles.BadRank
{
    class WindowWantedNeedFB : TweenWindow
    {

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            UILabel tip = FindChildComponent<UILabel>("Label_Content");
            ToggleButton cancel = FindChildComponent<ToggleButton>("ToggleButton_Cancel");
            tip.text = Lang.GetValue(MoudleName.badRank, "needFb");
            cancel.Label = Lang.GetValue(MoudleName.common, "no");
            UIView.AddMouseClickEvent(cancel.gameObject, OnClose);
            AddChildMouseClickEvent("IconButton_Close", OnClose);
            AddChildMouseClickEvent("IconButton_Facebook", OnFaceBook);
        }

        private void OnFaceBook(object sender, EventArgs e)
        {
            // The window closes before the connection starts, so it is gone whatever the
            // connection result.
            Hide();
            FaceBookManager.Singleton.ConnectFacebook(null);
        }

        private void OnClose(object sender, EventArgs e)
        {
            Hide();
        }

    }
}
