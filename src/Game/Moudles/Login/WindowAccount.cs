/*
 * Shows the stored role name and level and lets the player pick a login path. Confirming logs in
 * through Facebook, while cancel or the exit icon fall back to the quick Facebook login. Either
 * choice starts the login and then hides the window.
 */
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config.Platform;
using System;
namespace Assets.Scripts.Game.Moudles.Login
{
public class WindowAccount : UIWindow
{
private UILabel nameLabel;

private UILabel levelLabel;
protected override void OnInitComponents()
{
base.OnInitComponents();
this.nameLabel = base.FindChildComponent<UILabel>("NameContentLabel");
this.levelLabel = base.FindChildComponent<UILabel>("LevelContentLabel");
this.AddChildMouseClickEvent("Btn_Submit", new EventHandler<EventArgs>(this.OnSureHandler));
this.AddChildMouseClickEvent("Btn_Cancle", new EventHandler<EventArgs>(this.OnCancleHandler));
this.AddChildMouseClickEvent("IconButton_Exit", new EventHandler<EventArgs>(this.OnCancleHandler));
}
private void OnCancleHandler(object sender, EventArgs e)
{
PlatformManager.Instance.CurPlatform.LoginByType(LoginMothod.Facebook_Quick);
base.Hide();
}
private void OnSureHandler(object sender, EventArgs e)
{
PlatformManager.Instance.CurPlatform.LoginByType(LoginMothod.FaceBook);
base.Hide();
}
protected override void OnShow()
{
base.OnShow();
this.nameLabel.text = LoginController.Instance.RoleName;
// Adding an empty string turns the numeric level into label text.
this.levelLabel.text = LoginController.Instance.RoleLevel + string.Empty;
}
}
}
