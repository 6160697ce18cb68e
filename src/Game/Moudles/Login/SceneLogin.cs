/*
 * Runs the login screen. It shows the app and resource versions and wires the start, Facebook and
 * quick buttons to platform login calls. When the IsDebug setting is on, it also adds a server
 * picker and restores the last typed account. The start button saves the typed account to
 * PlayerPrefs and LoginController before logging in by account, so the debug field is refilled
 * next time. The quick button shows window 1009 once on first use and hands it the follow-up
 * action; on later clicks it runs that action directly.
 */
using Assets.Scripts.Core;
using Assets.Scripts.Core.Audio;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Core.World.View;
using Assets.Scripts.Game;
using Assets.Scripts.Game.Config.App;
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using System;
using UnityEngine;
namespace Assets.Scripts.Game.Moudles.Login
{
public class SceneLogin : UIWindow
{
private UIInput inRegAccount;

private IconButton faceBookBtn;
protected override void OnInitComponents()
{
this.inRegAccount = base.FindChildComponent<UIInput>("Input_RegAccount");
this.inRegAccount.defaultText = Lang.GetValue(MoudleName.login, "nullEmail");
SimpleLabel appLabel = base.FindChildComponent<SimpleLabel>("AppLabel");
appLabel.Content = AppManager.Instance.AppSetting.AppVersion;
SimpleLabel resLabel = base.FindChildComponent<SimpleLabel>("ResLabel");
resLabel.Content = AppManager.Instance.AppSetting.ResVersion;
this.AddChildMouseClickEvent("StartButton", new EventHandler<EventArgs>(this.OnClickStartButton));
this.AddChildMouseClickEvent("FaceBookButton", new EventHandler<EventArgs>(this.OnClickFaceBook));
this.AddChildMouseClickEvent("QuickButton", new EventHandler<EventArgs>(this.OnClickQuickButton));
// LoginDebugger is switched in both branches, so the child must exist whether or not debug is on.
GameObject loginDebugger = base.FindChild("LoginDebugger", null);
if (AppManager.Instance.AppSetting.IsDebug)
{
SelectServer selectServer = new SelectServer();
selectServer.Show(base.ViewRoot.transform, null, null, null);
loginDebugger.SetActive(true);
// Refills the account field with the value saved by OnClickStartButton, or leaves it empty on
// first run.
this.inRegAccount.value = PlayerPrefs.GetString("input_debug_account", string.Empty);
}
else
{
loginDebugger.SetActive(false);
}
}
protected override void OnShow()
{
base.OnShow();
AudioManager.Instance.SetBackgroundSoundType(BackgroundAudioDefine.AudioBackgroundSoundType.LogIn);
}
private void OnClickQuickButton(object sender, EventArgs e)
{
if (GameUtils.isFastDoubleClick())
{
return;
}
// With no role name yet, quick login goes straight to the platform; once a role name is known,
// window 1007 is shown instead.
Action showQuickCommit = delegate
{
if (string.IsNullOrEmpty(LoginController.Instance.RoleName))
{
PlatformManager.Instance.CurPlatform.LoginByType(LoginMothod.Facebook_Quick);
}
else
{
WindowManager.ShowWindow(1007);
}
};
string key = "first_quick_login";
// The flag is written as soon as window 1009 opens, so every later click skips it, however that
// window was closed.
if (PlayerPrefs.GetInt(key, 0) == 0)
{
WindowManager.ShowWindow(1009, showQuickCommit);
PlayerPrefs.SetInt(key, 1);
}
else
{
showQuickCommit();
}
}
private void OnClickFaceBook(object sender, EventArgs e)
{
if (GameUtils.isFastDoubleClick())
{
return;
}
PlatformManager.Instance.CurPlatform.LoginByType(LoginMothod.FaceBook);
}
private void OnClickStartButton(object sender, EventArgs e)
{
PlayerPrefs.SetString("input_debug_account", this.inRegAccount.value);
LoginController.Instance.m_NormalUserName = this.inRegAccount.value;
PlatformManager.Instance.CurPlatform.LoginByType(LoginMothod.Account);
}
protected override void OnHide()
{
// Hiding destroys the screen instead of keeping it for reuse, then clears loaded resources.
base.Destroy();
GameUtils.ClearResource();
}
}
}
