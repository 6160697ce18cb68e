/*
 * Shows the reward for time away. The window's data is a day count, which selects an offline bonus
 * template whose one or two rewards fill the Bonus1 and Bonus2 slots. The OK button sends a claim
 * request carrying the template id. The window closes only when the SCReceiveOfflineBonus
 * notification arrives, while the close button hides it at once. The notification is subscribed on
 * init and unsubscribed on destroy.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.Widget;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Assets.Scripts.Game.Moudles.Login
{
public class WindowOffLineBonus : TweenWindow
{
private UILabel label_Ok;

private OfflineBonusTemplate offlineBonusTemplate;

private BonusItem bonusItem1;

private BonusItem bonusItem2;

private List<Vector2> posList;
public WindowOffLineBonus()
{
List<Vector2> list = new List<Vector2>();
list.Add(new Vector2(0f, 0f));
// The second slot sits 62 + 70.03 = 132.03 units right of the first.
list.Add(new Vector2(62f + 70.03f, 0f));
this.posList = list;
}
protected override void OnInitComponents()
{
base.OnInitComponents();
this.label_Ok = base.FindChildComponent<UILabel>("Label_Ok");
this.label_Ok.text = "OK";
this.AddChildMouseClickEvent("IconButton_Close", new EventHandler<EventArgs>(this.OnClose));
this.AddChildMouseClickEvent("IconButton_OK", new EventHandler<EventArgs>(this.OnGet));
this.bonusItem1 = new BonusItem(base.FindChild("Bonus1", null));
this.bonusItem2 = new BonusItem(base.FindChild("Bonus2", null));
NotificationManager.Instance.Subscribe("SCReceiveOfflineBonus", new NotificationManager.MsgCallback(this.SCReceiveOfflineBonus));
}
protected override void OnDestroy()
{
base.OnDestroy();
if (this.bonusItem1 != null)
{
this.bonusItem1.Clear();
}
if (this.bonusItem2 != null)
{
this.bonusItem2.Clear();
}
NotificationManager.Instance.UnSubscribe("SCReceiveOfflineBonus", new NotificationManager.MsgCallback(this.SCReceiveOfflineBonus));
}
private void SCReceiveOfflineBonus(MessageObject eb)
{
this.Hide();
}
private void OnGet(object sender, EventArgs e)
{
CSReceiveOfflineBonus request = new CSReceiveOfflineBonus();
// Needs the template set by InitData; the server identifies the claimed bonus by this template id.
request.bonusId = this.offlineBonusTemplate.id;
NetManager.SendMessage(request);
}
private void OnClose(object sender, EventArgs e)
{
this.Hide();
}
protected override void OnData()
{
base.OnData();
// Without data, InitData is skipped and the slots keep whatever they showed before.
if (base.Data == null)
{
return;
}
// Data may be anything Convert.ToInt32 accepts, such as a boxed int or a numeric string.
int offlineDays = Convert.ToInt32(base.Data);
this.InitData(offlineDays);
}
private void InitData(int offlineDays)
{
this.offlineBonusTemplate = OffLineBonusManager.singleTon.GetOfflineBonusTemplate(offlineDays);
GameLogger.Log("offlineBonusTemplate==null");
if (this.offlineBonusTemplate == null)
{
return;
}
GameLogger.Log(string.Concat(new object[]
{
"offlineDays",
offlineDays,
";",
this.offlineBonusTemplate.id
}));
// A reward2Type of zero or less means the template has no second reward.
int reward2Type = this.offlineBonusTemplate.reward2Type;
this.bonusItem1.SetData(this.offlineBonusTemplate.reward1Icon, this.offlineBonusTemplate.reward1Count);
// With two rewards, the items take the first and second positions; with one reward, the first item
// moves to the offset position and the second is hidden.
if (reward2Type > 0)
{
this.bonusItem1.SetPos(this.posList[0]);
this.bonusItem2.SetPos(this.posList[1]);
this.bonusItem2.Show(true);
this.bonusItem2.SetData(this.offlineBonusTemplate.reward2Icon, this.offlineBonusTemplate.reward2Count);
}
else
{
this.bonusItem1.SetPos(this.posList[1]);
this.bonusItem2.Show(false);
}
}
}
}
