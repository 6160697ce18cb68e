/*
 * Shows the player's message list, or a no-messages notice when MessageModelLocator reports none.
 * The list and both roots stay hidden in OnShow and are filled only when ShowComlete runs. While
 * events are attached, each SCGetBonusSucc notification re-sorts and redraws the list, sends a red
 * tips message and shows a success bubble.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace Assets.Scripts.Game.Moudles.Msg
{
internal class WindowMessage : MoveWindow
	{
	
	private UIMoveList list;
	
	internal static bool needPlayItemAnim;
	
	private GameObject noHaveRoot;
	
	private GameObject normalRoot;
	
	private UILabel tipLabel;
	protected override void OnInitComponents()
	{
		base.OnInitComponents();
		this.list = base.FindChildComponent<UIMoveList>("List");
		this.noHaveRoot = base.FindChild("NoHaveRoot", null);
		this.normalRoot = base.FindChild("NormalRoot", null);
		this.tipLabel = base.FindChildComponent<UILabel>("Label_Tip");
		this.tipLabel.text = Lang.GetValue(MoudleName.message, "noHaveMsg");
		this.AddChildMouseClickEvent("IconButton_Close", new EventHandler<EventArgs>(this.OnClose));
	}
	protected override void OnShow()
	{
		base.OnShow();
		// Everything starts hidden, so nothing is drawn until UpdateList picks which root to show.
		this.list.gameObject.SetActive(false);
		this.noHaveRoot.SetActive(false);
		this.normalRoot.SetActive(false);
	}
	protected override void ShowComlete()
	{
		base.ShowComlete();
		this.UpdateList();
	}
	protected override void OnAttachEvent()
	{
		base.OnAttachEvent();
		NotificationManager.Instance.Subscribe("SCGetBonusSucc", new NotificationManager.MsgCallback(this.SCGetBonusSucc));
	}
	protected override void OnDetachEvent()
	{
		base.OnDetachEvent();
		NotificationManager.Instance.UnSubscribe("SCGetBonusSucc", new NotificationManager.MsgCallback(this.SCGetBonusSucc));
	}
	private void SCGetBonusSucc(MessageObject eb)
	{
		this.UpdateList();
		// Refreshing first means the list already reflects the received bonus when the bubble
		// appears.
		RedTipsManager.Singleton.SendRedTipsMessage(5);
	    BubbleManager.Instance.ShowBubble(Lang.GetValue(MoudleName.message, "receiveSucc"));
	}
	private void UpdateList()
	{
		if (MessageModelLocator.Instance.NoHaveMessage)
		{
			this.noHaveRoot.SetActive(true);
			this.normalRoot.SetActive(false);
		}
		else
		{
			this.noHaveRoot.SetActive(false);
			this.normalRoot.SetActive(true);
			this.list.gameObject.SetActive(true);
			// The shared messageInfos list is sorted in place with MessageManager's comparison, so
			// any other reader of it sees the new order too.
			MessageModelLocator.Instance.messageInfos.Sort(new Comparison<MMessageInfo>(MessageManager.Instance.MsgSort));
			this.list.SetDataProvider<UIMsgItem, MMessageInfo>(MessageModelLocator.Instance.messageInfos);
		}
	}
	private void OnClose(object sender, EventArgs e)
	{
		this.Hide();
	}
}
}
