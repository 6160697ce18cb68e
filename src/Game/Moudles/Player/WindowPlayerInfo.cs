/*
 * Shows the player's profile window: identity, stats, shield level and a list of attack and steal
 * records, plus an editor for name, head icon and flag. OnInitComponents wires widgets once;
 * OnShow re-reads the player model on each opening, resets the pending edits held in tempName,
 * tempHeadId and tempFlagId, and sends CSWheelRecord, whose SCWHEELRECORD reply fills the record
 * list. The edit panel and icon lists only change those pending strings and previews. CloseHandler
 * compares them with the model and sends a CSUpdateCharacter before hiding the window.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Game.Moudles.Player.Item;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using static CSS;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Player
{
	public class WindowPlayerInfo : UIWindow
	{
		/// <summary>
		/// Static, so the last tab index chosen in toggleSelectChange is kept across instances; 0
		/// means head icons and any other value means flags.
		/// </summary>
		public static int selectType = 0;
		private Image _flagImage;
		private SimpleButton _editBtn;
		private UILabel _starLabel;
		private UILabel _engergyLabel;
		private UILabel _moneyLabel;
		private UILabel uidLabel;
		private UILabel _infoLabel;
		private IconButton _faceBookButton;
		private UISprite vipSprite;
		private UIPlus uiplus;
		private UISprite editNameBtn;
		/// <summary>
		/// True shows the middle and bottom info panels, false shows the edit panel instead;
		/// editBtnHandler flips it and OnShow resets it to true.
		/// </summary>
		private bool currentState = true;
		private UIList _contentList;
		private UIList headIconList;
		private UIList flagIconList;
		private GameObject _middleObject;
		private GameObject _bottomObjcet;
		private GameObject _editObject;
		private ToggleGroup tg;
		private ToggleButton toggleButtonHead;
		private ToggleButton toggleButtonFlag;
		/// <summary>
		/// Pending edits kept as strings so CloseHandler can compare them with the model values'
		/// ToString() forms; they only reach the server from CloseHandler.
		/// </summary>
		private string tempHeadId, tempFlagId, tempName;
		
		private UIInput  inAccount;
		/// <summary>
		/// One role list backs both icon lists, so a FindIndex result on hf is a valid
		/// SelectedIndex for either list.
		/// </summary>
		private List<RoleTemplate> hf;
		
		private UISprite[] defenseSprites;
		private SimpleButton inviteBtn;
		
		private FaceBookPlayerData playerData;
		
		private UIPlayerImageItem charImageItem;
		
		private BoxCollider boxCollider;
		
		public WindowPlayerInfo()
		{
			Load("PlayerInfo/Window_PlayerInfo");
		}
		
		protected override void OnInitComponents()
		{
			// The model values are converted with + string.Empty, which gives the same text as
			// ToString() in CloseHandler, so unchanged values compare equal and are not sent.
			tempName = PlayerModelLocator.Instance.charName;
			tempFlagId = PlayerModelLocator.Instance.flag + string.Empty;
			tempHeadId = PlayerModelLocator.Instance.charIcon + string.Empty;
			
			charImageItem = new UIPlayerImageItem();
			charImageItem.SetParent(FindChild("HeadGroup").transform);
			charImageItem.Depth = 55;
			charImageItem.Size = 100;
			
			IconButton closeBtn = FindChildComponent<IconButton>("IconButton");
			AddMouseClickEvent(closeBtn.gameObject, CloseHandler);
			
			vipSprite = FindChildComponent<UISprite>("VipSprite");
			
			uidLabel = FindChildComponent<UILabel>("Label_Uid");
			
			_flagImage = FindChildComponent<Image>("Flag");
			_editBtn = FindChildComponent<SimpleButton>("EditButton");
			AddMouseClickEvent(_editBtn.gameObject, editBtnHandler);
			
			inviteBtn = FindChildComponent<SimpleButton>("InviteBtn");
			AddMouseClickEvent(inviteBtn.gameObject, inviteBtnHandler);
			
			
			_starLabel = FindChildComponent<UILabel>("StarLabel");
			_engergyLabel = FindChildComponent<UILabel>("EnergyLabel");
			_moneyLabel = FindChildComponent<UILabel>("GoldLabel");
			
			toggleButtonHead = FindChildComponent<ToggleButton>("ToggleButtonHead");
			
			
			toggleButtonFlag = FindChildComponent<ToggleButton>("ToggleButtonFlag");
			
			defenseSprites = new UISprite[3];
			
			for(int i=0; i<3; i++)
			{
				defenseSprites[i] = FindChildComponentByPath<UISprite>("SecondBgSprite/ShieldGroup/Icon_Defense" + (i+1));
			}
			
			_infoLabel = FindChildComponent<UILabel>("InfoLabel");
			_faceBookButton = FindChildComponent<IconButton>("FaceBookButton");
			AddMouseClickEvent(_faceBookButton.gameObject, faceBookBtnHandler);
			
			_contentList = FindChildComponent<UIList>("ContentList");
			_contentList.Initialize<ItemPlayerInfo>(10);
			
			headIconList = FindChildComponent<UIList>("HeadIconList");
			headIconList.Initialize<ItemPlayerEditImage>(50);
			headIconList.onChange += OnHeadItemChangle;
			
			
			flagIconList = FindChildComponent<UIList>("FlagIconList");
			flagIconList.Initialize<ItemPlayerEditImage>(50);
			flagIconList.onChange += OnFlagItemChangle;
			
			tg = FindChildComponent<ToggleGroup>("MenuGroup");
			tg.OnChange += toggleSelectChange;
			
			inAccount = FindChildComponent<UIInput>("Input_UpdateAccount");
			
			// Caps the typed name at 9 characters; CloseHandler sends whatever text is in the box.
			inAccount.characterLimit = 9;
			uiplus = FindChildComponent<UIPlus>("NameLabel");
			editNameBtn = FindChildComponent<UISprite>("EditNameButton");
			// The collider on the name input is disabled in OnShow and enabled only by
			// OnEiditorNameHandler, so the name box takes focus only after the edit-name button is
			// pressed.
			boxCollider = FindChildComponent<BoxCollider>("Input_UpdateAccount");
			
			_middleObject = FindChild("MiddleBgSprite");
			_middleObject.gameObject.SetActive(false);
			
			_bottomObjcet = FindChild("BottomBgSprite");
			_bottomObjcet.gameObject.SetActive(false);
			
			_editObject = FindChild("EditBgSprite");
			_editObject.gameObject.SetActive(false);
			
			hf = RoleManager.Singleton.getRoleList();
			headIconList.SetDataProvider(hf);
			flagIconList.SetDataProvider(hf);
			
			AddMouseClickEvent(editNameBtn.gameObject,OnEiditorNameHandler);
			
			// Subscribed once here rather than in OnAttachEvent, so the record list refreshes
			// whenever an SCWHEELRECORD notice arrives, including the reply to OnShow's request.
			NotificationManager.Instance.Subscribe("SCWHEELRECORD", OnSCWheelRecord);
		}
		
		private void OnEiditorNameHandler(object sender,EventArgs e)
		{
			// Enabling the collider first lets the input accept the focus set two lines down;
			// selecting all text lets a new name replace the old one in one step.
			boxCollider.enabled = true;
			inAccount.selectAllTextOnFocus = true;

			inAccount.selected = true;
		}
		
		private void inviteBtnHandler(object sender, EventArgs e)
		{
			FuncOpenManager.Singleton.OpenFriends();
		}

		
		protected override void OnShow()
		{
			// The request is sent before the labels are filled; the records appear later, when
			// OnSCWheelRecord handles the reply.
			NetManager.SendMessage(new CSWheelRecord());
			tempName = PlayerModelLocator.Instance.charName;
			tempFlagId = PlayerModelLocator.Instance.flag + string.Empty;
			tempHeadId = PlayerModelLocator.Instance.charIcon + string.Empty;
			
			currentState = true;
			
			_middleObject.gameObject.SetActive(currentState);
			_bottomObjcet.gameObject.SetActive(currentState);
			_editObject.gameObject.SetActive(!currentState);
			
			uidLabel.text = "UID:"+PlayerModelLocator.Instance.roleId;
			_moneyLabel.text = PlayerModelLocator.Instance.totalGold+string.Empty;
			_engergyLabel.text = PlayerModelLocator.Instance.energy+string.Empty;
			_starLabel.text = PlayerModelLocator.Instance.starNum + string.Empty;
			inAccount.defaultText = tempName;
			
			
			_flagImage.Source = ResourcePath.GetFlagImage(tempFlagId);
			// Shows the first tab again on each opening, whatever selectType held before.
			tg.SelectIndex = 0;
			UpdateDefense();
			charImageItem.SetData(PlayerModelLocator.Instance.charIcon, "", PlayerModelLocator.Instance.vip, true);
			
			// Locks the name box until the edit-name button is pressed again.
			boxCollider.enabled = false;
			
			if(PlayerModelLocator.Instance.vip)
			{
				vipSprite.gameObject.SetActive(true);
				uiplus.Color = Styles.LABEL_RED_STYLE;
			}
			else
			{
				vipSprite.gameObject.SetActive(false);
				uiplus.Color = Styles.LABEL_BROWN_STYLE;
			}
			
			// Once the account is linked to Facebook, the invite button replaces the connect
			// button and the name can no longer be edited here.
			if(PlayerModelLocator.Instance.wasConnectedFB)
			{
				inviteBtn.gameObject.SetActive(true);
				_faceBookButton.gameObject.SetActive(false);
				
				editNameBtn.gameObject.SetActive(false);
			}
			else
			{
				inviteBtn.gameObject.SetActive(false);
				_faceBookButton.gameObject.SetActive(true);
				
				editNameBtn.gameObject.SetActive(true);
			}
		}
		
		protected override void OnAttachEvent()
		{
			base.OnAttachEvent();
			// Each key subscribed here needs a matching UnSubscribe with the same handler in
			// OnDetachEvent, or the model keeps calling a detached window.
			PlayerModelLocator.Instance.Subscribe("starNum", UpdatePlayerStar);
			PlayerModelLocator.Instance.Subscribe("energy", UpdatePlayerEnergy);
			PlayerModelLocator.Instance.Subscribe("goldOfCharge", UpdatePlayerGold);
			PlayerModelLocator.Instance.Subscribe("goldOfGift", UpdatePlayerGold);
			
			// A "vip" change is routed to UpdatePlayerGold, so it only refreshes the gold label;
			// the VIP sprite and name colour are set in OnShow.
			PlayerModelLocator.Instance.Subscribe("vip", UpdatePlayerGold);
			
		}
		
		protected override void OnDetachEvent()
		{
			base.OnDetachEvent();
			PlayerModelLocator.Instance.UnSubscribe("starNum", UpdatePlayerStar);
			PlayerModelLocator.Instance.UnSubscribe("energy", UpdatePlayerEnergy);
			PlayerModelLocator.Instance.UnSubscribe("goldOfCharge", UpdatePlayerGold);
			PlayerModelLocator.Instance.UnSubscribe("goldOfGift", UpdatePlayerGold);
			PlayerModelLocator.Instance.UnSubscribe("vip", UpdatePlayerGold);
		}
		
		
		private void OnSCWheelRecord(MessageObject eb)
		{
			// The payload must be an SCWheelRecord; with another type the as-cast gives null and
			// the first field read below throws.
			SCWheelRecord info = eb.MsgValue as SCWheelRecord;
			
			// Builds 12 rows in a fixed order: four attack counts, four steal counts, then four
			// defence counts. Each row's label is looked up in the setting language module under
			// the same key as the message field it shows.
			List<StatisticsData> list = new List<StatisticsData>();
			list.Add(
			new StatisticsData()
			{
				attr = Lang.GetValue(MoudleName.setting, "attackBrokenTimes"),
				value = info.attackBrokenTimes
			});
			list.Add(
				new StatisticsData()
				{
					attr = Lang.GetValue(MoudleName.setting, "attackDestroyTimes"),
				value = info.attackDestroyTimes
				
			});
			list.Add(
				new StatisticsData()
				{
					attr = Lang.GetValue(MoudleName.setting, "attackTotalTimes"),
				value = info.attackTotalTimes
				
			});
			list.Add(
				new StatisticsData()
				{
					attr = Lang.GetValue(MoudleName.setting, "attackGetMoney"),
				value = info.attackGetMoney
			});
			list.Add(
				new StatisticsData()
				{
					attr = Lang.GetValue(MoudleName.setting, "stealSuccessTimes"),
				value = info.stealSuccessTimes
			});
			list.Add(
				new StatisticsData()
				{
					attr = Lang.GetValue(MoudleName.setting, "stealFailedTimes"),
				value = info.stealFailedTimes
			});
			list.Add(
				new StatisticsData()
				{
					attr = Lang.GetValue(MoudleName.setting, "stealTotalTimes"),
				value = info.stealTotalTimes
				
			});
			list.Add(
				new StatisticsData()
				{
					attr = Lang.GetValue(MoudleName.setting, "stealTotalMoney"),
				value = info.stealTotalMoney
			});
			list.Add(
				new StatisticsData()
				{
					attr = Lang.GetValue(MoudleName.setting, "defTimes"),
				value = info.defTimes
				
			});
			list.Add(
				new StatisticsData()
				{
					attr = Lang.GetValue(MoudleName.setting, "beBrokenTimes"),
				value = info.beBrokenTimes
				
			});
			list.Add(
				new StatisticsData()
				{
					attr = Lang.GetValue(MoudleName.setting, "beDestroyedTimes"),
				value = info.beDestroyedTimes
				
			});
			list.Add(
				new StatisticsData()
				{
					attr = Lang.GetValue(MoudleName.setting, "beStealedTimes"),
				value = info.beStealedTimes
				
			});
			
			_contentList.SetDataProvider(list);
		}
		
		/// <summary>
		/// Fills the first `shield` icons and shows empty slots for the rest. For example, shield =
		/// 2 gives indices 0 and 1 "icon_defense" and index 2 "bg_shield"; 0 empties all three and
		/// any value of 3 or more fills all three. The optional parameter lets it be called with no
		/// argument.
		/// </summary>
		private void UpdateDefense(object value = null)
		{
			int l_len = defenseSprites.Length;
			
			for(int i=0; i<l_len; i++)
			{
				if(i < PlayerModelLocator.Instance.shield)
				{
					defenseSprites[i].spriteName = "icon_defense";
				}
				else
				{
					defenseSprites[i].spriteName = "bg_shield";
				}
				
			}
		}
		
		private void toggleSelectChange()
		{
			
			selectType = tg.SelectIndex;
			//去掉头像框选择功能
			if( PlayerModelLocator.Instance.wasConnectedFB ){
				selectType = 1;
			}	
			if(selectType == 0)
			{
				// FindIndex returns -1 when no role has the pending head id, which leaves the list
				// with nothing selected.
				int s_i = hf.FindIndex((RoleTemplate o) => o.imageHead == tempHeadId);
				
				if(headIconList.SelectedIndex != s_i)
				{
					headIconList.SelectedIndex = s_i;
				}
				
				headIconList.gameObject.SetActive(true);
				flagIconList.gameObject.SetActive(false);
				// Clearing the hidden list's selection means returning to that tab later
				// re-selects from the pending id above.
				flagIconList.SelectedIndex = -1;
			}
			else
			{
				int s_i = hf.FindIndex((RoleTemplate o) => o.imageFlag == tempFlagId);
				
				if(flagIconList.SelectedIndex != s_i)
				{
					flagIconList.SelectedIndex = s_i;
				}
				
				headIconList.gameObject.SetActive(false);
				flagIconList.gameObject.SetActive(true);
				
				headIconList.SelectedIndex = -1;
			}
			
		}
		
		private void OnFlagItemChangle()
		{
			// The selection is read back from hf through the list; the flag image preview changes
			// at once, but the server only learns of it in CloseHandler.
			RoleTemplate l_selectedRole = flagIconList.SelectedItem as RoleTemplate;
			
			tempFlagId = l_selectedRole.imageFlag;
			_flagImage.Source = ResourcePath.GetFlagImage(tempFlagId);
		}
		
		private void OnHeadItemChangle()
		{
			RoleTemplate l_selectedRole = headIconList.SelectedItem as RoleTemplate;
			tempHeadId = l_selectedRole.imageHead;
			
			// int.Parse needs imageHead to be a numeric string; the preview keeps the player's
			// current VIP flag.
			charImageItem.SetData(int.Parse(tempHeadId), "",PlayerModelLocator.Instance.vip , true);	
		}
		
		
		private void CloseHandler(object sender, EventArgs e)
		{
			CSUpdateCharacter l_update = new CSUpdateCharacter();
			
			// Facebook-linked accounts can change only the flag. The update is sent even when
			// nothing changed, with flagId left unset.
			if( PlayerModelLocator.Instance.wasConnectedFB )
			{
				if(tempFlagId != PlayerModelLocator.Instance.flag.ToString())
				{
					l_update.flagId = int.Parse(tempFlagId);
				}
				NetManager.SendMessage(l_update);
			}
			else
			{
				// An empty input keeps the name shown when the window opened, so clearing the box
				// does not send an empty name.
				if(inAccount.text != string.Empty)
					tempName = inAccount.text;
				else
					tempName = inAccount.defaultText;
				
				// Only fields that differ from the model are set. For example, changing only the
				// flag from 3 to 5 gives tempFlagId "5" against "3", so only flagId = 5 is filled
				// in.
				if(tempHeadId != PlayerModelLocator.Instance.charIcon.ToString())
				{
					l_update.photoId = int.Parse(tempHeadId);
				}
				if(tempFlagId != PlayerModelLocator.Instance.flag.ToString())
				{
					l_update.flagId = int.Parse(tempFlagId);
				}
				if(tempName != PlayerModelLocator.Instance.charName)
				{
					l_update.characterName = tempName;
				}
				
				if(l_update.characterName != string.Empty ||
					l_update.flagId != 0 ||
					l_update.photoId != 0)
				{
					NetManager.SendMessage(l_update);
				}
			}
			
			NotificationManager.Instance.Notify("WINDOW_CLOSE_NOTICE");
			// The close notice goes out at once, and Hide runs 0.7 later through Invoke.
			Invoke(Hide,0.7f);
		}
		
		
		private void UpdatePlayerGold(object value)
		{
			_moneyLabel.text = PlayerModelLocator.Instance.totalGold + string.Empty;
			
		}
		
		private void UpdatePlayerEnergy(object value)
		{
			_engergyLabel.text = PlayerModelLocator.Instance.energy + string.Empty;
			
		}
		
		private void UpdatePlayerStar(object value)
		{
			_starLabel.text = PlayerModelLocator.Instance.starNum + string.Empty;
			
		}
		
		
		private void editBtnHandler(object sender, EventArgs e)
		{
			// Each press flips between the info view and the edit view; the icon lists below are
			// set up each time.
			currentState = !currentState;
			
			_middleObject.gameObject.SetActive(currentState);
			_bottomObjcet.gameObject.SetActive(currentState);
			_editObject.gameObject.SetActive(!currentState);
			
			if(PlayerModelLocator.Instance.wasConnectedFB)
			{
				tg.gameObject.SetActive(false);
				headIconList.gameObject.SetActive(false);
				
				// Facebook-linked accounts see only the flag list, pre-selected on the pending
				// flag; otherwise the toggle group and head list are shown and the flag list is
				// left as it was.
				int s_i = hf.FindIndex((RoleTemplate o) => o.imageFlag == tempFlagId);
				
				if(flagIconList.SelectedIndex != s_i)
				{
					flagIconList.SelectedIndex = s_i;
				}
				
				flagIconList.gameObject.SetActive(true);
			}
			else
			{
				tg.gameObject.SetActive(true);
				headIconList.gameObject.SetActive(true);
			}
		}
		
		private void faceBookBtnHandler(object sender, EventArgs e)
		{
			//连接facebook的窗口
			WindowManager.ShowWindow(1202);
			
		}
		
	}
}
