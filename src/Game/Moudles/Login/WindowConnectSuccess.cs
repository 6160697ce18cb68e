/*
 * A bare confirmation window: the sure and close buttons both just hide it, and OnShow adds
 * nothing beyond the base behaviour.
 */
using Assets.Scripts.Core.World.UI;
using System;
namespace Assets.Scripts.Game.Moudles.Login
{
internal class WindowConnectSuccess : UIWindow
{
protected override void OnInitComponents()
{
base.OnInitComponents();
this.AddChildMouseClickEvent("SureButton", new EventHandler<EventArgs>(this.OnSureHandler));
this.AddChildMouseClickEvent("IconButton_Close", new EventHandler<EventArgs>(this.OnCloseHandler));
}
protected override void OnShow()
{
base.OnShow();
}
private void OnCloseHandler(object sender, EventArgs e)
{
base.Hide();
}
private void OnSureHandler(object sender, EventArgs e)
{
base.Hide();
}
}
}
