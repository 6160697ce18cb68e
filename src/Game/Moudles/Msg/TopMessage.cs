/*
 * Shows a short message chosen by its data, an object array whose first element is the type. Type
 * 1 plays Message_Move on the message layer and hides the window when the animation ends. Type 2
 * shows a notice at the Vector3 held in the third element and hides only that notice after two
 * seconds, leaving the window itself shown.
 */
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Core;
using UnityEngine;
using Assets.Scripts.Game.Widget;
using Assets.Scripts.Game.Config.App;
namespace Assets.Scripts.Game.Moudles.Msg
{
internal class TopMessage : UIWindow
{
private UILabel messageLabel;

private GameObject layerMsg;

private GameObject noticeObject;

private UILabel noticeLabel;

public TopMessage()
{
}

protected override void OnInitComponents()
{
base.OnInitComponents();
this.messageLabel = base.FindChildComponent<UILabel>("MsgLabel");
this.layerMsg = base.FindChild("layer_msg", null);
this.layerMsg.SetActive(false);
this.noticeObject = base.FindChild("layer_notice", null);
this.noticeLabel = base.FindChildComponent<UILabel>("ContentLabel");
this.noticeObject.SetActive(false);
}

protected override void OnShow()
{
base.OnShow();
object[] data = (object[])this.Data;
// Any type other than 1 or 2 displays nothing.
int type = (int)data[0];
if (type == 1)
{
this.layerMsg.SetActive(true);
this.messageLabel.text = data[1].ToString();
MoveManager.Singleton.PlayAnimation(this.layerMsg, "Message_Move", false, delegate
{
this.layerMsg.SetActive(false);
base.Hide();
}, WrapMode.Once, true);
}
else if (type == 2)
{
this.noticeObject.SetActive(true);
this.noticeLabel.text = data[1].ToString();
this.noticeObject.transform.localPosition = (Vector3)data[2];
GameUtils.DelayExcute(2f, delegate
{
this.noticeObject.SetActive(false);
});
}
}

protected override void OnDestroy()
{
base.OnDestroy();
}
}
}
