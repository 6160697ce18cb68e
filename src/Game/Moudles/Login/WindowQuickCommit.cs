/*
 * Lists five localized Facebook connection tips as UIQuickCommitItem rows in a table. It offers
 * two exits: the Facebook button hides the window and starts a Facebook login. Closing hides the
 * window and runs the Action passed as window data, if any.
 */
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using System;
using Assets.Scripts.Game.Config.Platform;
namespace Assets.Scripts.Game.Moudles.Login
{
internal class WindowQuickCommit : TweenWindow
{
private System.Action quickLoginAction;
protected override void OnInitComponents()
{
base.OnInitComponents();
// Array order is display order, so tip 6 is shown before tip 5.
string[] tips = new string[]
{
Lang.GetValue(MoudleName.friend, "connectFbTip2"),
Lang.GetValue(MoudleName.friend, "connectFbTip3"),
Lang.GetValue(MoudleName.friend, "connectFbTip4"),
Lang.GetValue(MoudleName.friend, "connectFbTip6"),
Lang.GetValue(MoudleName.friend, "connectFbTip5")
};
UITable table = base.FindChildComponent<UITable>("Table");
for (int i = 0; i < tips.Length; i++)
{
UIQuickCommitItem item = new UIQuickCommitItem();
item.SetParent(table.transform);
item.SetData(tips[i]);
}
// Asks the table to lay out the rows added above.
table.repositionNow = true;
this.AddChildMouseClickEvent("IconButton_Facebook", new EventHandler<EventArgs>(this.OnFaceBook));
this.AddChildMouseClickEvent("IconButton_Close", new EventHandler<EventArgs>(this.OnClose));
}
protected override void OnShow()
{
base.OnShow();
this.quickLoginAction = (base.Data as System.Action);
}
private void OnFaceBook(object sender, EventArgs e)
{
base.Hide();
PlatformManager.Instance.CurPlatform.LoginByType(LoginMothod.FaceBook);
}
private void OnClose(object sender, EventArgs e)
{
base.Hide();
if (this.quickLoginAction != null)
{
this.quickLoginAction.Invoke();
}
}
}
}
