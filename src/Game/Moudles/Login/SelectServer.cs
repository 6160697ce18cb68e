/*
 * Builds the debug server picker from the configured server list. Four fixed SelectBox slots show
 * server names, and the chosen index goes both to the game server setting and to PlayerPrefs. The
 * saved index is restored on init. A guide checkbox stores a skip flag that switches the guide
 * off.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config.App;
using Assets.Scripts.Game.Manager;
using System.Collections.Generic;
using UnityEngine;
namespace Assets.Scripts.Game.Moudles.Login
{
internal class SelectServer : UIWindow
{
private SelectMenu selectMenu;

private SelectBox guideBox;
public SelectServer()
{
Load("Login/ServerContent", null);
}
protected override void OnInitComponents()
{
base.OnInitComponents();
List<Server> servers = AppManager.Instance.ServiceSetting.Servers;
int count = servers.Count;
int i;
// The layout has only four slots, so servers past the fourth cannot be picked here; with two
// servers, SelectBox3 and SelectBox4 are hidden.
for (i = 0; i < 4; i++)
{
SelectBox selectBox = base.FindChildComponent<SelectBox>("SelectBox" + (i + 1));
UILabel serverNameLabel = ComponentTool.FindChildComponent<UILabel>("Label_ServerName", selectBox.gameObject);
if (i < count)
{
selectBox.gameObject.SetActive(true);
serverNameLabel.text = servers[i].serverName;
}
else
{
selectBox.gameObject.SetActive(false);
}
}
this.selectMenu = base.FindChildComponent<SelectMenu>("SelectMenu");
this.selectMenu.OnChange += delegate
{
Server server = servers[this.selectMenu.SelectIndex];
if (server != null)
{
AppManager.Instance.GameServerSetting.selectServer = server;
PlayerPrefs.SetInt("select_server_id", this.selectMenu.SelectIndex);
}
};
int savedIndex = PlayerPrefs.GetInt("select_server_id", 0);
// A stale saved index, for example 5 when only three servers are listed, falls back to the first
// server.
if (savedIndex >= count)
{
savedIndex = 0;
}
this.selectMenu.SelectIndex = savedIndex;
string key = "skip_guide_key";
this.guideBox = base.FindChildComponent<SelectBox>("GuideBox");
this.guideBox.IsSelect = (PlayerPrefs.GetInt(key, 0) == 1);
// A ticked box means skip, so the guide is open only when the box is clear.
GuideManager.Singleton.IsOpenGuide = !this.guideBox.IsSelect;
this.guideBox.OnChange = delegate(int selectIndex)
{
GuideManager.Singleton.IsOpenGuide = !this.guideBox.IsSelect;
PlayerPrefs.SetInt(key, (!this.guideBox.IsSelect) ? 0 : 1);
};
}
}
}
