/*
 * Runs the home-screen prize wheel. Pressing Play spends one energy on screen, sends CSStartWheel
 * and spins the wheel at constant speed. The server's result message stops the spin on the chosen
 * slot and starts the matching effect chain: gold, energy, shield, star, attack or steal. Each
 * chain ends in EndRotate, which clears the spinning flag, refreshes the energy display and, in
 * long-press mode, starts the next spin by itself. The energy display reads the shared energy
 * restore item, and the updateEngery flag keeps timer ticks from overwriting a deduction that is
 * still being shown. OnShow also drives the wheel-change animation that SwitchComplete later
 * finishes.
 */
using Assets.Scripts.Core.Audio;
using Assets.Scripts.Core.Load;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.RenderUI;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Home.HomeState;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI.Event;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Widget;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Home
{
	internal class SceneTurnTable : UIWindow
	{
		/// <summary>
		/// Play button modes. In press mode the button can arm a one-second timer into longPress.
		/// In longPress the button is hidden, a monkey animation plays, and EndRotate keeps
		/// spinning again while energy can be used.
		/// </summary>
		private enum PlayButtonState
		{
			normal,
			press,
			longPress
		}

		private IconButton btnPlay;

		private GameObject wheelRoot;

		private Transform wheelTrans;

		/// <summary>
		/// Ten slot views. Slot i is turned to -18 - 36*i degrees, so each slot spans 36 degrees
		/// and slot index equals wheelId - 1.
		/// </summary>
		private List<WheelItem> items;

		/// <summary>
		/// Sprites that are re-pointed at the current map's wheel atlas each time UpdateWheel runs.
		/// </summary>
		private List<UISprite> wheelSprites;

		private TweenAlpha wheelLightScale1;

		private TweenAlpha wheelLightScale2;

		private UIEffect goldEffect;

		private UISprite defenseSprite;

		private TweenScale defenseTweenScale;

		private FrameAnimation defenseAnimation;

		private UIEffect defenseFullEffect;

		private GameObject energyEffectObj;

		private UIEffect energyEffect;

		private UISprite energyEffSprite;

		private UILabel energyEffAddLabel;

		private GameObject stealEffectObj;

		private UIEffect rewardEffect;

		private TextureUVAnimation waterAnimation;

		private UIEffect waterEffect;

		private UIEffect starEffect;

		private UILabel addStarLabel;

		private UILabel addTimesLabel;

		private UILabel addGoldLabel;

		private UIEffect changeWheelEffect;

		private UILabel changeNumLabel;

		private UISprite guideTipSprite;

		private UISprite blockBgSprite;

		private FaceHome faceHome;

		private GameObject playObj;

		private UIEffect playEffect;

		private UIEffect playGuangEffect;

		private UIEffect fuhaoEffect;

		private UIEffect wheelEffect;

		private UIEffect wheelOpenEffect;

		private UISprite playSprite;

		private UISprite playBgSprite;

		private GameObject info2Root;

		private GameObject topFuhaoRoot;

		private TweenPosition fuHaotweenPosition;

		private UIPlayerImageItem charImageItem;

		private UILabel nameLabel;

		private UILabel vipNameLabel;

		private UILabel goldNumLabel;

		private UISprite currentEngerySprite;

		private UILabel currentEngeryLabel;

		private UILabel recoverTimeLabel1;

		private UILabel recoverTimeLabel2;

		private UILabel recoverValueLabel;

		private UILabel engeryFulLabel;

		private UISprite engeryFlagSprite;

		private RestoreItem engeryItem;

		/// <summary>
		/// Templates for the current map, indexed by wheelId - 1 when a result arrives.
		/// </summary>
		private List<WheelTemplate> wheelTemplates;

		private UIWidget wheelDragSprite;

		/// <summary>
		/// Fallback timer set by StartRotate. WheelRotateResult cancels it when the server answers
		/// in time.
		/// </summary>
		private Timer rotateTimer;

		/// <summary>
		/// When false, energy timer ticks update only the recovery labels and leave the number and
		/// bar alone, so a deduction shown before the server confirms it is not overwritten.
		/// DeductionOnceEnergy clears it and CheckEngery sets it again.
		/// </summary>
		private bool updateEngery;

		private WheelRotate wheelRotate;

		/// <summary>
		/// Set when a spin starts and cleared only in EndRotate. While it is set, StartRotate
		/// ignores further presses.
		/// </summary>
		private bool isRotating;

		/// <summary>
		/// Set from outside before the window is shown so that OnShow and SwitchComplete play the
		/// wheel-change sequence for a newly entered map.
		/// </summary>
		public bool isPlayChangeAnim;

		/// <summary>
		/// wheelId of the slot that changes content during the wheel-change sequence. It defaults
		/// to 1 when no template is flagged.
		/// </summary>
		private int changeWheelId;

		private PlayButtonState playButtonState;

		private DragonAnimation monkeyAnimation;

		/// <summary>
		/// Pending one-second switch from press to longPress. It is cancelled on every state
		/// change.
		/// </summary>
		private Timer monkeyTimer;

		private AudioSource wheelRotateAudioSource;

		/// <summary>
		/// Last steal target shown in the name banner. It is compared by channelUserId and name to
		/// decide whether the banner must animate.
		/// </summary>
		private MWheelSimpleInfo stealSimpleInfo;

		internal SceneTurnTable()
		{
			// The layout prefab is loaded by path. The OnInit and OnAttach overrides run on the
			// parts it provides.
			base.Load("Home/Scene_TurnTable", null);
		}

		protected override void OnInitComponents()
		{
			base.OnInitComponents();
			wheelSprites = new List<UISprite>();
			// The order of these sprites does not matter. All of them receive the same atlas in
			// UpdateWheel.
			wheelSprites.Add(FindChildComponent<UISprite>("Wheel_Round1"));
			wheelSprites.Add(FindChildComponent<UISprite>("Wheel_Round2"));
			wheelSprites.Add(FindChildComponent<UISprite>("Wheel_Round3"));
			wheelSprites.Add(FindChildComponent<UISprite>("Wheel_Round4"));
			wheelSprites.Add(FindChildComponent<UISprite>("Wheel_Round5"));
			wheelSprites.Add(FindChildComponent<UISprite>("Wheel_Home"));
			wheelSprites.Add(FindChildComponent<UISprite>("Wheel_RoundBg"));
			wheelSprites.Add(FindChildComponent<UISprite>("Wheel_NameBg"));
			wheelSprites.Add(FindChildComponent<UISprite>("Wheel_CenterFlag"));
			wheelRoot = FindChild("WheelRoot");
			wheelTrans = FindChild("Wheel").transform;
			GameObject obj = FindChild("EffectRoot");
			obj.SetActive(true);
			defenseSprite = FindChildComponent<UISprite>("Sprite_DefAnim");
			defenseTweenScale = FindChildComponent<TweenScale>("Sprite_DefAnim");
			defenseAnimation = FindChildComponent<FrameAnimation>("Sprite_DefAnim");
			defenseTweenScale.gameObject.SetActive(false);
			defenseFullEffect = new UIEffect(FindChild("Effect_DefFull").transform);
			// The energy and thief animation prefabs load asynchronously. energyEffectObj and
			// stealEffectObj stay null until their callbacks run. The callbacks parent the objects
			// under EffectPanel, hidden, with zero position and unit scale.
			AssetsManager.Instance.LoadAnimationPrefab("energy/Energy", delegate(GameObject obj1)
			{
				energyEffectObj = GameObject.Instantiate(obj1);
				energyEffectObj.transform.parent = FindChild("EffectPanel").transform;
				energyEffectObj.transform.localPosition = Vector3.zero;
				energyEffectObj.transform.localScale = Vector3.one;
				energyEffectObj.SetActive(false);
			});
			energyEffSprite = FindChildComponent<UISprite>("Sprite_EnergyAnim");
			energyEffAddLabel = FindChildComponent<UILabel>("Label_AddEnergy");
			energyEffSprite.gameObject.SetActive(false);
			energyEffect = new UIEffect(FindChild("Effect_Energy").transform);
			AssetsManager.Instance.LoadAnimationPrefab("thief/thief", delegate(GameObject obj2)
			{
				stealEffectObj = GameObject.Instantiate(obj2);
				stealEffectObj.transform.parent = FindChild("EffectPanel").transform;
				stealEffectObj.transform.localPosition = Vector3.zero;
				stealEffectObj.transform.localScale = Vector3.one;
				stealEffectObj.SetActive(false);
			});
			goldEffect = new UIEffect(FindChild("Effect_Gold").transform);
			rewardEffect = new UIEffect(FindChild("Effect_Reward").transform);
			waterAnimation = FindChildComponent<TextureUVAnimation>("Image_WaterAnim");
			waterAnimation.gameObject.SetActive(false);
			waterEffect = new UIEffect(FindChild("Effect_Water").transform);
			starEffect = new UIEffect(FindChild("Effect_Star").transform);
			addStarLabel = FindChildComponent<UILabel>("Label_AddStarAnim");
			addTimesLabel = FindChildComponent<UILabel>("Label_AddTimesAnim");
			addGoldLabel = FindChildComponent<UILabel>("Label_AddGoldAnim");
			addStarLabel.gameObject.SetActive(false);
			addTimesLabel.gameObject.SetActive(false);
			addGoldLabel.gameObject.SetActive(false);
			changeWheelEffect = new UIEffect(FindChild("Effect_ChangeWheel").transform);
			changeNumLabel = FindChildComponent<UILabel>("Label_ChangeNum");
			changeNumLabel.gameObject.SetActive(false);
			guideTipSprite = FindChildComponent<UISprite>("Sprite_GuideTip");
			guideTipSprite.gameObject.SetActive(false);
			blockBgSprite = FindChildComponent<UISprite>("Sprite_BlockBg");
			blockBgSprite.gameObject.SetActive(false);
			playObj = FindChild("PlayRoot");
			playEffect = new UIEffect(FindChild("Effect_Play").transform);
			playGuangEffect = new UIEffect(FindChild("Effect_PlayGuang").transform);
			fuhaoEffect = new UIEffect(FindChild("Effect_FuHaoGuang").transform);
			wheelEffect = new UIEffect(FindChild("Effect_WheelGuang").transform);
			wheelOpenEffect = new UIEffect(FindChild("Effect_WheelOpen").transform);
			monkeyAnimation = new DragonAnimation(FindChild("Effect_Monkey").transform, "wheelClick/xiaohouzi");
			btnPlay = FindChildComponent<IconButton>("IconButton_Play");
			playBgSprite = FindChildComponent<UISprite>("Sprite_PlayBg");
			playSprite = btnPlay.GetComponent<UISprite>();
			info2Root = FindChild("Info2");
			topFuhaoRoot = FindChild("TopFuhao");
			fuHaotweenPosition = FindChildComponent<TweenPosition>("Wheel_NameBg");
			// Starts the steal-target banner at its tween start point. SCWheelInfo compares
			// against this spot to decide whether to slide the banner in or to swap it.
			fuHaotweenPosition.transform.localPosition = fuHaotweenPosition.from;
			charImageItem = new UIPlayerImageItem();
			charImageItem.SetParent(FindChild("Wheel_NameBg").transform);
			// The player portrait sits inside the name banner so that it moves with the banner's
			// tween.
			charImageItem.LocalPostion = new Vector3(-85f, -9f);
			charImageItem.Size = 60;
			charImageItem.Depth = 10;
			nameLabel = FindChildComponent<UILabel>("Label_Name");
			vipNameLabel = FindChildComponent<UILabel>("Label_VipName");
			nameLabel.gameObject.SetActive(false);
			vipNameLabel.gameObject.SetActive(false);
			goldNumLabel = FindChildComponent<UILabel>("Label_GoldNum");
			currentEngerySprite = FindChildComponent<UISprite>("Sprite_Engery");
			currentEngeryLabel = FindChildComponent<UILabel>("Label_EngeryNum");
			recoverTimeLabel1 = FindChildComponent<UILabel>("Label_EngeryTime1");
			recoverTimeLabel2 = FindChildComponent<UILabel>("Label_EngeryTime2");
			recoverValueLabel = FindChildComponent<UILabel>("Label_EngeryAddValue");
			engeryFulLabel = FindChildComponent<UILabel>("Label_EngeryFull");
			engeryFlagSprite = FindChildComponent<UISprite>("Sprite_EngeryFlag");
			wheelLightScale1 = FindChildComponent<TweenAlpha>("Sprite_WheelLight1");
			wheelLightScale2 = FindChildComponent<TweenAlpha>("Sprite_WheelLight2");
			wheelLightScale1.gameObject.SetActive(false);
			wheelLightScale2.gameObject.SetActive(false);
			// Play reacts to both press and release, because OnPlay needs the release to leave
			// press mode.
			UIView.AddMousePressEvent(btnPlay.gameObject, OnPlay);
			wheelDragSprite = FindChildComponent<UIWidget>("Sprite_WheelDrag");
			UIView.AddMouseDragEvent(FindChild("Sprite_WheelDrag"), OnWheelDrag);
			faceHome = (FaceUIManager.Instance.GetUIElement(1) as FaceHome);
			engeryItem = RestoreManager.Instance.energyRestoreItem;
			items = new List<WheelItem>();
			// Builds the ten slots. For example, slot 0 sits at -18 degrees and slot 9 at -342
			// degrees.
			for (int i = 0; i < 10; i++)
			{
				WheelItem wheelItem = new WheelItem();
				wheelItem.ViewRoot.name = "wheelItem" + i;
				wheelItem.SetParent(wheelTrans);
				wheelItem.ViewRoot.transform.localEulerAngles = new Vector3(0f, 0f, -18 - 36 * i);
				items.Add(wheelItem);
			}
			wheelTrans.localEulerAngles = new Vector3(0f, 0f, 0f);
			wheelRotate = wheelTrans.gameObject.AddComponent<WheelRotate>();
			// Sets the default button look and loads the button glow effect before the first show.
			SetPlayButtonState(PlayButtonState.normal);
			float seconds = 0f;
			// Menu hook used by the guide to trigger Play. It shows the pressed look, starts a
			// spin and returns the button to normal after 0.2 s, so it never enters long-press
			// mode.
			UIPointData uIPointData = new UIPointData(btnPlay.gameObject, delegate
			{
				SetPlayButtonState(PlayButtonState.press);
				StartRotate();
				GameUtils.DelayExcute(0.2f, delegate
				{
					SetPlayButtonState(PlayButtonState.normal);
				});
			}, seconds, 0, isUpdate: true, null, delegate
			{
			});
			uIPointData.offset = new Vector3(0f, 110f);
			UIMenuManager.Singleton.AddUI("btn_wheel_play", uIPointData);
			// Menu hook for the wheel area. It moves the home state to the building view, the same
			// as a left drag.
			UIMenuManager.Singleton.AddUI("btn_wheel_to_build", new UIPointData(wheelRoot, delegate
			{
				WheelMoveMyIsLand();
			}, 0f, -1, isUpdate: true, null, delegate
			{
			}));
			// Wheel opening animation. The view is hidden for 1 s, then the Wheel_Open clip plays.
			// The opening effect loads 0.5 s later and is destroyed after 2 s. At 4.5 s the
			// play-or-build guide is checked.
			UIMenuManager.Singleton.AddAnimation("anim_wheel_open", new AnimationData(ViewRoot, delegate
			{
				IsActive = false;
				GameUtils.DelayExcute(1f, delegate
				{
					IsActive = true;
					MoveManager.Singleton.PlayAnimation(ViewRoot, "Wheel_Open", play: false, null, WrapMode.Once, play_immediately: true);
					GameUtils.DelayExcute(0.5f, delegate
					{
						wheelOpenEffect.Load("eff_004_zhuanpankaiqi_zhuanpan_storage");
						wheelOpenEffect.SetShaderRenderQueue(wheelOpenEffect.ParnetRenderQueue + 1, force_set_child: false);
						wheelOpenEffect.CustomDestroy(2f);
					});
				});
				GameUtils.DelayExcute(4.5f, delegate
				{
					GuideManager.Singleton.CheckPlayOrBuildGuide();
				});
			}, 4f, 0f));
		}

		protected override void OnAttachEvent()
		{
			base.OnAttachEvent();
			// Server wheel messages are handled only while the window is attached. The mapId
			// watcher rebuilds the slots whenever the player's map changes.
			NotificationManager.Instance.Subscribe("SCWheelInfo", SCWheelInfo);
			NotificationManager.Instance.Subscribe("SCStartWheelFailed", SCStartWheelFailed);
			NotificationManager.Instance.Subscribe("SCWheelResultBonus", SCWheelResultBonus);
			NotificationManager.Instance.Subscribe("SCWheelResultAttack", SCWheelResultAttack);
			NotificationManager.Instance.Subscribe("SCWheelResultSteal", SCWheelResultSteal);
			NotificationManager.Instance.Subscribe(NotificationType.SCISLANDINFO, SCIslandInfo);
			NotificationManager.Instance.Subscribe("PlayEnergyAndGoldEffect", PlayEnergyAndGoldEffect);
			PlayerModelLocator.Instance.Subscribe("mapId", UpdateWheel);
			if (engeryItem != null)
			{
				// These are plain assignments. They replace any handlers already on the shared
				// restore item and are set to null on detach.
				engeryItem.OnRestoreFull = OnEngeryFull;
				engeryItem.OnUpdateRestore = OnUpdateEngery;
			}
		}

		protected override void OnDetachEvent()
		{
			base.OnDetachEvent();
			NotificationManager.Instance.UnSubscribe("SCWheelInfo", SCWheelInfo);
			NotificationManager.Instance.UnSubscribe("SCStartWheelFailed", SCStartWheelFailed);
			NotificationManager.Instance.UnSubscribe("SCWheelResultBonus", SCWheelResultBonus);
			NotificationManager.Instance.UnSubscribe("SCWheelResultAttack", SCWheelResultAttack);
			NotificationManager.Instance.UnSubscribe("SCWheelResultSteal", SCWheelResultSteal);
			NotificationManager.Instance.UnSubscribe(NotificationType.SCISLANDINFO, SCIslandInfo);
			PlayerModelLocator.Instance.UnSubscribe("mapId", UpdateWheel);
			if (engeryItem != null)
			{
				engeryItem.OnRestoreFull = null;
				engeryItem.OnUpdateRestore = null;
			}
		}

		protected override void OnShow()
		{
			base.OnShow();
			// Slots and atlas are refreshed first, so the wheel-change branch below can overwrite
			// one slot with the previous map's content.
			UpdateWheel();
			if (isPlayChangeAnim)
			{
				// Wheel-change setup. It finds the first template marked changeEffect, loads that
				// slot with the template from the map before this one, and turns the wheel so that
				// slot faces the pointer. For example, if the flagged wheelId is 4, then num is 3,
				// the angle is 18 + 108 = 126, and slot 3 shows the template from map mapId - 1.
				// PlayChangeWheelEffect later swaps in the real content.
				info2Root.SetActive(false);
				wheelTemplates = WheelManager.Singleton.GetWheelTemplateList(PlayerModelLocator.Instance.mapId);
				changeWheelId = 1;
				using (List<WheelTemplate>.Enumerator enumerator = wheelTemplates.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						WheelTemplate current = enumerator.Current;
						if (current.changeEffect)
						{
							changeWheelId = current.wheelId;
							break;
						}
					}
				}
				int num = changeWheelId - 1;
				List<WheelTemplate> wheelTemplateList = WheelManager.Singleton.GetWheelTemplateList(PlayerModelLocator.Instance.mapId - 1);
				wheelTrans.localEulerAngles = new Vector3(0f, 0f, 18 + 36 * num);
				items[num].SetData(wheelTemplateList[num]);
			}
			CheckEngery();
			wheelDragSprite.gameObject.SetActive(true);
			// If the wheel info was already requested elsewhere, the cached model is used and the
			// flag is consumed. Otherwise a fresh request is sent and its reply comes through
			// SCWheelInfo.
			if (WheelModelLocator.Instance.alreadyRequestInfo)
			{
				WheelModelLocator.Instance.alreadyRequestInfo = false;
				SCWheelInfo();
			}
			else
			{
				NetManager.SendMessage(new CSWheelInfo());
			}
			// The banner and wheel-frame glow effects start 2 s after showing. They render one
			// step below their parent queue.
			GameUtils.DelayExcute(2f, delegate
			{
				fuhaoEffect.Load("eff_001_fuhaokuangshanshuo_zhuanpan_storage");
				fuhaoEffect.SetShaderRenderQueue(fuhaoEffect.ParnetRenderQueue - 1, force_set_child: false);
				wheelEffect.Load("eff_002_zhuanpankuangliuguang_zhuanpan_storage");
				wheelEffect.SetShaderRenderQueue(wheelEffect.ParnetRenderQueue - 1, force_set_child: false);
			});
			NetManager.SendMessage(new CSPetSimpleInfo());
		}

		/// <summary>
		/// Called once the switch into this view has finished. It either finishes the wheel-change
		/// sequence or runs the normal guide and fragment checks.
		/// </summary>
		public void SwitchComplete()
		{
			if (isPlayChangeAnim)
			{
				info2Root.SetActive(true);
				isPlayChangeAnim = false;
				PlayChangeWheelEffect();
			}
			else
			{
				GuideManager.Singleton.CheckPlayOrBuildGuide();
				CheckPlayFragmentEffect();
			}
			// Turns the info panel off and on after 0.2 s, so its components get a fresh disable
			// and enable.
			GameUtils.DelayExcute(0.2f, delegate
			{
				info2Root.SetActive(false);
				info2Root.SetActive(true);
			});
		}

		/// <summary>
		/// Fills the slots in order from the map's template list and stops after ten. Slots without
		/// a template keep their earlier data. A map id of zero or less hides the whole wheel.
		/// </summary>
		private void UpdateWheel(object value = null)
		{
			int mapId = PlayerModelLocator.Instance.mapId;
			if (mapId <= 0)
			{
				wheelRoot.SetActive(false);
				return;
			}
			wheelRoot.SetActive(true);
			wheelTemplates = WheelManager.Singleton.GetWheelTemplateList(mapId);
			int count = items.Count;
			int num = 0;
			using (List<WheelTemplate>.Enumerator enumerator = wheelTemplates.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					WheelTemplate current = enumerator.Current;
					if (num >= count)
					{
						break;
					}
					WheelItem wheelItem = items[num++];
					wheelItem.SetData(current);
				}
			}
			int changeMapId = mapId;
			// The atlas loads asynchronously. Each sprite is toggled off and on after the swap so
			// that it redraws with the new atlas at its pixel-perfect size.
			AssetsManager.Instance.LoadWheelAtlas(changeMapId, delegate(GameObject obj)
			{
				UIAtlas atlas = obj.GetComponent<UIAtlas>();
				using (List<UISprite>.Enumerator enumerator2 = wheelSprites.GetEnumerator())
				{
					while (enumerator2.MoveNext())
					{
						UISprite current2 = enumerator2.Current;
						current2.atlas = atlas;
						current2.MakePixelPerfect();
						current2.gameObject.SetActive(value: false);
						current2.gameObject.SetActive(value: true);
					}
				}
			});
		}

		/// <summary>
		/// Shows the current steal target from the wheel model. When the target is new, the
		/// portrait, name and gold are updated and the banner slides in. If the banner is already
		/// out, it slides back first and returns after one tween duration. When the target has not
		/// changed, the banner is placed at its end position at once.
		/// </summary>
		private void SCWheelInfo(MessageObject eb = null)
		{
			MWheelSimpleInfo theSimpleInfo = WheelModelLocator.Instance.wheelSimpleInfo;
			if (stealSimpleInfo == null || stealSimpleInfo.channelUserId != theSimpleInfo.channelUserId || stealSimpleInfo.name != theSimpleInfo.name)
			{
				Action ChangeStealTarget = delegate
				{
					bool isVip = theSimpleInfo.isVip;
					charImageItem.SetData(theSimpleInfo.icon, theSimpleInfo.channelUserId, isVip, isMySelf: false);
					string nameByLength = RoleManager.Singleton.GetNameByLength(theSimpleInfo.name);
					nameLabel.text = nameByLength;
					vipNameLabel.text = nameByLength;
					// Only one of the two name labels is visible, chosen by the target's VIP flag.
					nameLabel.gameObject.SetActive(!isVip);
					vipNameLabel.gameObject.SetActive(isVip);
					goldNumLabel.text = DataUtils.SplitNum(theSimpleInfo.stealGetMoney);
					if (fuHaotweenPosition.transform.localPosition == fuHaotweenPosition.from)
					{
						fuHaotweenPosition.enabled = true;
						fuHaotweenPosition.tweenFactor = 0f;
						fuHaotweenPosition.PlayForward();
					}
					else
					{
						fuHaotweenPosition.enabled = true;
						fuHaotweenPosition.tweenFactor = 1f;
						fuHaotweenPosition.PlayReverse();
						GameUtils.DelayExcute(fuHaotweenPosition.duration, delegate
						{
							fuHaotweenPosition.enabled = true;
							fuHaotweenPosition.tweenFactor = 0f;
							fuHaotweenPosition.PlayForward();
						});
					}
				};
				// During the first guide task the banner changes at once. Otherwise it changes
				// after 1 s, together with the change sound.
				if (GuideManager.Singleton.IsFirstTask)
				{
					ChangeStealTarget();
				}
				else
				{
					GameUtils.DelayExcute(1f, delegate
					{
						ChangeStealTarget();
						AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.king_change, waitTriggerFrame: false);
					});
				}
				// Stored at once, before any delayed update runs, so a repeat message for the same
				// target goes to the snap branch.
				stealSimpleInfo = theSimpleInfo;
			}
			else
			{
				fuHaotweenPosition.transform.localPosition = fuHaotweenPosition.to;
			}
		}

		/// <summary>
		/// The failure is only logged. The spin that has already started is not stopped here, so it
		/// ends through the 15 s fallback timer set in StartRotate.
		/// </summary>
		private void SCStartWheelFailed(MessageObject eb)
		{
			SCStartWheelFailed sCStartWheelFailed = eb.MsgValue as SCStartWheelFailed;
			GameLogger.LogError("Start Wheel Failed!");
		}

		/// <summary>
		/// Bonus result. The wheel stops on slot wheelId - 1, and then the reward effect is chosen.
		/// For eventType 1, bonusType 4 gives energy, 5 gives shield (full or not), and any other
		/// bonus type gives gold. eventType 2 plays the star multiplier sequence. Each chosen
		/// effect ends the spin itself.
		/// </summary>
		private void SCWheelResultBonus(MessageObject eb)
		{
			SCWheelResultBonus wheelResult = eb.MsgValue as SCWheelResultBonus;
			RedTipsManager.Singleton.SendRedTipsMessage(9);
			WheelRotateResult(wheelResult.wheelId, delegate
			{
				// Reads the template after the wheel stops. For example, wheelId 7 reads
				// wheelTemplates[6].
				WheelTemplate wheelTemplate = wheelTemplates[wheelResult.wheelId - 1];
				switch (wheelResult.eventType)
				{
				case 1:
					if (wheelResult.bonusType == 4)
					{
						PlayEngeryEffect(wheelResult.bonusNumber);
					}
					else if (wheelResult.bonusType == 5)
					{
						if (wheelResult.isShieldFull)
						{
							PlayDefFullEffect();
						}
						else
						{
							PlayDefEffect();
						}
					}
					else
					{
						PlayGoldEffect(wheelResult.bonusNumber, wheelTemplate.goldEffect);
					}
					break;
				case 2:
					PlayStarGoldEffect(PlayerModelLocator.Instance.starNum, wheelTemplate.rewardCount, wheelResult.bonusNumber);
					break;
				}
			});
		}

		/// <summary>
		/// Attack and steal results stop with needRoll set. That flag is passed to the decelerating
		/// rotation.
		/// </summary>
		private void SCWheelResultAttack(MessageObject eb)
		{
			SCWheelResultAttack eventResult = eb.MsgValue as SCWheelResultAttack;
			WheelRotateResult(eventResult.wheelId, delegate
			{
				PlayAttackEffect();
			}, needRoll: true);
			RedTipsManager.Singleton.SendRedTipsMessage(9);
		}

		private void SCWheelResultSteal(MessageObject eb)
		{
			SCWheelSteal stealResult = eb.MsgValue as SCWheelSteal;
			WheelRotateResult(stealResult.wheelId, delegate
			{
				PlayStealEffect();
			}, needRoll: true);
			RedTipsManager.Singleton.SendRedTipsMessage(9);
		}

		/// <summary>
		/// Starts a spin only when none is running and the wheel manager agrees that energy can be
		/// spent. The energy shown drops by one at once, before the server replies. The wheel spins
		/// at constant speed until a result arrives or the 15 s timer runs out.
		/// </summary>
		private void StartRotate()
		{
			if (isRotating)
			{
				return;
			}
			if (!WheelManager.Singleton.UseEngery())
			{
				return;
			}
			DeductionOnceEnergy();
			NetManager.SendMessage(new CSStartWheel());
			isRotating = true;
			float seconds = 15f;
			wheelRotate.AverageRotate();
			// Angle captured when the spin starts. The fallback stops the wheel at this same
			// angle, negated, and passes no result callback, so no reward effect plays.
			float target = wheelRotate.transform.localEulerAngles.z;
			// Locks stage input until EndRotate unlocks it.
			GuideManager.Singleton.OpenStageLock(isOpen: true, 0f);
			wheelRotateAudioSource = AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.turntable_01_head, waitTriggerFrame: true);
			wheelLightScale1.gameObject.SetActive(true);
			wheelLightScale2.gameObject.SetActive(true);
			wheelLightScale1.alpha = 1f;
			wheelLightScale2.alpha = 1f;
			// Each time the rotation helper fires its event, both wheel lights restart their fade
			// from full alpha.
			wheelRotate.eventSpeed = 720f;
			wheelRotate.eventCallBack = delegate
			{
				wheelLightScale1.tweenFactor = 0f;
				wheelLightScale1.PlayForward();
				wheelLightScale2.tweenFactor = 0f;
				wheelLightScale2.PlayForward();
			};
			rotateTimer = GameUtils.DelayExcute(seconds, delegate
			{
				if ((bool)wheelRotateAudioSource)
				{
					wheelRotateAudioSource.Stop();
				}
				AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.turntable_01_end, waitTriggerFrame: false);
				wheelRotate.DecelerationRotate(0f - target, delegate
				{
					EndRotate(needGuideCheck: false);
				});
			});
		}

		/// <summary>
		/// Stops the running spin on a given slot. It cancels the fallback timer, stops the looping
		/// spin sound, plays the end sound and slows to minus the slot's centre angle. For example,
		/// wheelId 3 gives index 2 and a target of 2*36 + 18 = 90, passed as -90. After it stops,
		/// the callback runs; if no callback is given, the spin is ended directly.
		/// </summary>
		private void WheelRotateResult(int wheelId, Action CallBack, bool needRoll = false)
		{
			SceneHome sceneHome = SceneManager.Instance.GetScene(2) as SceneHome;
			// The pet experience effect on the home scene plays for every result, before the wheel
			// has stopped.
			sceneHome.sceneActivity.contentPet.PlayWheelExpEffect();
			if (rotateTimer != null)
			{
				DelayManager.Instance.Destroy(rotateTimer);
			}
			int num = wheelId - 1;
			float targetAngle = num * 36 + 18;
			if ((bool)wheelRotateAudioSource)
			{
				wheelRotateAudioSource.Stop();
			}
			AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.turntable_01_end, waitTriggerFrame: false);
			wheelRotate.DecelerationRotate(0f - targetAngle, delegate
			{
				if (CallBack != null)
				{
					CallBack();
				}
				else
				{
					EndRotate();
				}
			}, needRoll);
		}

		/// <summary>
		/// Ends a spin. It clears the spinning flag, re-enables live energy display, unlocks the
		/// stage and hides any guide tip. needGuideCheck raises the wheel-result guide trigger.
		/// When the result leaves for another scene (attack or steal), long-press mode is
		/// cancelled. Otherwise the guide is checked and, in long-press mode, the next spin starts
		/// through CheckPlayBtn.
		/// </summary>
		private void EndRotate(bool needGuideCheck = true, bool needSwitchScene = false)
		{
			isRotating = false;
			CheckEngery();
			GuideManager.Singleton.OpenStageLock(isOpen: false, 0f);
			HideGuideTip();
			if (needGuideCheck)
			{
				GuideManager.Singleton.CheckGuide(GuideTrigger.Trigger_WheelResult);
			}
			if (!needSwitchScene)
			{
				GuideManager.Singleton.CheckPlayOrBuildGuide();
				CheckPlayBtn();
				CheckPlayFragmentEffect();
			}
			else
			{
				FroceCancelLongPress();
			}
		}

		/// <summary>
		/// A press in long-press mode only leaves that mode. Any other press starts a spin and
		/// shows the pressed look. A release returns to normal unless long-press mode has been
		/// reached, so that mode survives letting go of the button.
		/// </summary>
		private void OnPlay(object sender, EventArgs e)
		{
			PressEvent pressEvent = e as PressEvent;
			bool isPress = pressEvent.isPress;
			if (isPress)
			{
				if (playButtonState == PlayButtonState.longPress)
				{
					SetPlayButtonState(PlayButtonState.normal);
				}
				else
				{
					StartRotate();
					SetPlayButtonState(PlayButtonState.press);
				}
			}
			else if (playButtonState != PlayButtonState.longPress)
			{
				SetPlayButtonState(PlayButtonState.normal);
			}
		}

		/// <summary>
		/// Applies a button mode. It keeps the previous mode to decide on the exit animation,
		/// cancels any pending long-press timer and removes the long-press click interceptor before
		/// setting up the new mode.
		/// </summary>
		private void SetPlayButtonState(PlayButtonState state)
		{
			PlayButtonState playButtonState = this.playButtonState;
			this.playButtonState = state;
			if (monkeyTimer != null)
			{
				DelayManager.Instance.Destroy(monkeyTimer);
			}
			UIEventInterceptor.RemoveMouseClick("guide_wheel_play_click");
			switch (this.playButtonState)
			{
			case PlayButtonState.normal:
				playSprite.gameObject.SetActive(true);
				// x is reset to 0 here. Press mode shifts the sprite 2.5 units right to look
				// pushed in.
				playSprite.transform.localPosition = new Vector3(0f, playSprite.transform.localPosition.y);
				playBgSprite.gameObject.SetActive(true);
				playSprite.spriteName = "btn_play";
				playGuangEffect.Load("eff_003_anniuliuguang_paihangbang_storage");
				playGuangEffect.SetShaderRenderQueue(playEffect.ParnetRenderQueue + 1);
				// Leaving long-press mode plays the monkey's exit clip once, behind the button,
				// then clears it.
				if (playButtonState == PlayButtonState.longPress)
				{
					monkeyAnimation.Play("xiaoshi", 1);
					monkeyAnimation.SetShaderRenderQueue(monkeyAnimation.ParnetRenderQueue - 100);
					monkeyAnimation.OnPlayOnceComplete = delegate
					{
						monkeyAnimation.Clear();
					};
				}
				break;
			case PlayButtonState.press:
				playEffect.Load("eff_005_zhuanpan_storage");
				playEffect.SetShaderRenderQueue(playEffect.ParnetRenderQueue - 1);
				playEffect.CustomDestroy(2f);
				playSprite.gameObject.SetActive(true);
				playSprite.transform.localPosition = new Vector3(2.5f, playSprite.transform.localPosition.y);
				playBgSprite.gameObject.SetActive(true);
				playSprite.spriteName = "btn_play1";
				playGuangEffect.Clear();
				if (playButtonState == PlayButtonState.longPress)
				{
					monkeyAnimation.Play("xiaoshi", 1);
					monkeyAnimation.SetShaderRenderQueue(monkeyAnimation.ParnetRenderQueue - 100);
					monkeyAnimation.OnPlayOnceComplete = delegate
					{
						monkeyAnimation.Clear();
					};
				}
				// Long press is armed only after the guide is finished and while the player has
				// energy. Holding for 1 s then switches mode through LongPressHandler.
				if (GuideManager.Singleton.FinishGuide && PlayerModelLocator.Instance.energy > 0)
				{
					monkeyTimer = GameUtils.DelayExcute(1f, LongPressHandler);
				}
				break;
			case PlayButtonState.longPress:
				playSprite.gameObject.SetActive(false);
				playBgSprite.gameObject.SetActive(false);
				// The monkey plays its drop clip once, then loops its wait clip. An intercepted
				// click anywhere with the guide key brings back normal mode through OnPlayHandler.
				monkeyAnimation.Play("diaoluo", 1);
				monkeyAnimation.SetShaderRenderQueue(monkeyAnimation.ParnetRenderQueue + 1);
				monkeyAnimation.OnPlayOnceComplete = delegate
				{
					monkeyAnimation.Play("wait", 0);
				};
				UIEventInterceptor.AddMouseClick("guide_wheel_play_click", OnPlayHandler, isInsertStart: false);
				break;
			}
		}

		/// <summary>
		/// The delayed switch applies only if the home state is still the wheel and the window is
		/// active. This stops long press from starting after leaving the view.
		/// </summary>
		private void LongPressHandler()
		{
			if (HomeState.HomeState.CurrentType == HomeState.HomeState.HomeStateType.HOME_WHEEL && IsActive)
			{
				SetPlayButtonState(PlayButtonState.longPress);
			}
		}

		private void OnPlayHandler(GameObject obj)
		{
			if (IsActive)
			{
				SetPlayButtonState(PlayButtonState.normal);
			}
		}

		/// <summary>
		/// Runs from EndRotate. In long-press mode it starts the next spin, or, when energy cannot
		/// be used, returns to normal and runs the click interceptor chain with no target.
		/// </summary>
		private void CheckPlayBtn()
		{
			if (playButtonState == PlayButtonState.longPress)
			{
				if (!WheelManager.Singleton.UseEngery())
				{
					SetPlayButtonState(PlayButtonState.normal);
					UIEventInterceptor.RunMouseClick(null);
				}
				else
				{
					StartRotate();
				}
			}
		}

		private void FroceCancelLongPress()
		{
			SetPlayButtonState(PlayButtonState.normal);
		}

		/// <summary>
		/// Plays the gold reward. Template goldEffect 5 or 6 gives the great sound with effect 003,
		/// 3 or 4 the large sound with effect 002, 2 the normal sound with effect 001, and any
		/// other value the small sound with effect 001. Unless isOnlyPlay is set, the spin is ended
		/// first. goldNum only selects nothing here; the home gold refresh reads its own data.
		/// </summary>
		private void PlayGoldEffect(int goldNum, int goldEffect, bool isOnlyPlay = false)
		{
			if (!isOnlyPlay)
			{
				EndRotate(needGuideCheck: true, needSwitchScene: false);
			}
			WheelManager.Singleton.RefreshHomeGold(true);
			EffectAudioDefine.AudioEffectSoundType audioEffectSoundType = EffectAudioDefine.AudioEffectSoundType.wheel_gold_great;
			string effectName = string.Empty;
			switch (goldEffect)
			{
			case 5:
			case 6:
				audioEffectSoundType = EffectAudioDefine.AudioEffectSoundType.wheel_gold_great;
				effectName = "eff_003_zhuanpan_storage";
				break;
			case 3:
			case 4:
				audioEffectSoundType = EffectAudioDefine.AudioEffectSoundType.wheel_gold_large;
				effectName = "eff_002_zhuanpan_storage";
				break;
			case 2:
				audioEffectSoundType = EffectAudioDefine.AudioEffectSoundType.wheel_gold_normal;
				effectName = "eff_001_zhuanpan_storage";
				break;
			default:
				audioEffectSoundType = EffectAudioDefine.AudioEffectSoundType.wheel_gold_less;
				effectName = "eff_001_zhuanpan_storage";
				break;
			}
			AudioManager.Instance.PlayEffectSound(audioEffectSoundType, waitTriggerFrame: false);
			this.goldEffect.Load(effectName);
			this.goldEffect.SetShaderRenderQueue(this.goldEffect.ParnetRenderQueue + 1);
			this.goldEffect.CustomDestroy(1.5f);
		}

		/// <summary>
		/// Three-step star reward. The star label counts up from 0 to star over 1 s, then "x" plus
		/// times plays the Wheel_GetStar clip. 1 s later the gold amount shows with the large gold
		/// effect, and 1 s after that the label hides, the spin ends and home gold refreshes.
		/// </summary>
		private void PlayStarGoldEffect(int star, int times, int goldNum)
		{
			AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.king_level, waitTriggerFrame: false);
			starEffect.Load("eff_010_zhuanpanhuodejinbi_zhuanpan_storage");
			starEffect.SetShaderRenderQueue(starEffect.ParnetRenderQueue - 1, force_set_child: false);
			starEffect.CustomDestroy(5f);
			addStarLabel.gameObject.SetActive(true);
			TweenLabelIntValue tweenLabelIntValue = TweenLabelIntValue.Begin(addStarLabel.gameObject, 1f, 0, star);
			tweenLabelIntValue.OnComplete = delegate
			{
				addStarLabel.gameObject.SetActive(false);
				addTimesLabel.gameObject.SetActive(true);
				addTimesLabel.text = "x" + times;
				MoveManager.Singleton.PlayAnimation(addTimesLabel.gameObject, "Wheel_GetStar", play: false, delegate
				{
					GameUtils.DelayExcute(1f, delegate
					{
						addTimesLabel.gameObject.SetActive(false);
						addGoldLabel.gameObject.SetActive(true);
						addGoldLabel.text = goldNum.ToString();
						goldEffect.Load("eff_003_zhuanpan_storage");
						goldEffect.SetShaderRenderQueue(goldEffect.ParnetRenderQueue + 1);
						goldEffect.CustomDestroy(1.5f);
						AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.wheel_gold_large, waitTriggerFrame: false);
						GameUtils.DelayExcute(1f, delegate
						{
							addGoldLabel.gameObject.SetActive(false);
							EndRotate(needGuideCheck: true, needSwitchScene: false);
							WheelManager.Singleton.RefreshHomeGold(true);
						});
					});
				}, WrapMode.Once, play_immediately: true);
			};
		}

		/// <summary>
		/// Shield gain. The shield sprite scales in, then its frame animation runs. After the frame
		/// animation and a 0.7 s pause, the Defense_Add clip for the current shield count moves it.
		/// Only when that clip finishes are the sprite hidden, the home shield refreshed and the
		/// spin ended.
		/// </summary>
		private void PlayDefEffect()
		{
			AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.king_deff, waitTriggerFrame: false);
			ShowGuideTip(2);
			PlayCommonRewardEffect();
			defenseSprite.transform.localPosition = Vector3.zero;
			defenseSprite.gameObject.SetActive(true);
			defenseSprite.spriteName = "01";
			defenseTweenScale.enabled = true;
			defenseAnimation.enabled = false;
			defenseTweenScale.tweenFactor = 0f;
			defenseTweenScale.PlayForward();
			defenseTweenScale.SetOnFinished(delegate
			{
				defenseAnimation.enabled = true;
				defenseAnimation.ResetToBeginning();
				defenseAnimation.Play();
				defenseAnimation.OnComplete = delegate
				{
					defenseSprite.spriteName = "01";
					defenseSprite.MakePixelPerfect();
					defenseSprite.gameObject.SetActive(true);
					GameUtils.DelayExcute(0.7f, delegate
					{
						MoveManager.Singleton.PlayAnimation(defenseSprite.gameObject, "Defense_Add" + PlayerModelLocator.Instance.shield, play: false, delegate
						{
							defenseSprite.gameObject.SetActive(false);
							WheelManager.Singleton.RefreshHomeShield(true);
							EndRotate(needGuideCheck: true, needSwitchScene: false);
						}, WrapMode.Once, play_immediately: true);
					});
				};
			});
		}

		/// <summary>
		/// Shield already full. It runs the same scale-in and frame steps, then 0.6 s later plays
		/// the Defense_Full clip. 0.3 s into that clip the top bar shows its over-maximum shield
		/// effect with the break effect. When the clip ends, a "+1" energy label shows for 1 s and
		/// the spin ends.
		/// </summary>
		private void PlayDefFullEffect()
		{
			AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.king_deff2, waitTriggerFrame: false);
			PlayCommonRewardEffect();
			defenseSprite.transform.localPosition = Vector3.zero;
			defenseSprite.gameObject.SetActive(true);
			defenseSprite.spriteName = "01";
			defenseTweenScale.enabled = true;
			defenseAnimation.enabled = false;
			defenseTweenScale.tweenFactor = 0f;
			defenseTweenScale.PlayForward();
			defenseTweenScale.SetOnFinished(delegate
			{
				defenseAnimation.enabled = true;
				defenseAnimation.ResetToBeginning();
				defenseAnimation.Play();
				defenseAnimation.OnComplete = delegate
				{
					defenseSprite.spriteName = "01";
					defenseSprite.MakePixelPerfect();
					GameUtils.DelayExcute(0.6f, delegate
					{
						MoveManager.Singleton.PlayAnimation(defenseSprite.gameObject, "Defense_Full", play: false, delegate
						{
							defenseSprite.gameObject.SetActive(false);
							energyEffSprite.gameObject.SetActive(true);
							energyEffAddLabel.text = "+" + 1;
							EndRotate(needGuideCheck: true, needSwitchScene: false);
							GameUtils.DelayExcute(1f, delegate
							{
								energyEffSprite.gameObject.SetActive(false);
							});
						}, WrapMode.Once, play_immediately: true);
						GameUtils.DelayExcute(0.3f, delegate
						{
							faceHome.faceTop.PlayBeyondMaxDef();
							defenseFullEffect.Load("eff_007_dunsui_zhuanpan_storage");
							defenseFullEffect.SetShaderRenderQueue(defenseFullEffect.ParnetRenderQueue + 1, force_set_child: false);
							defenseFullEffect.CustomDestroy(1f);
						});
					});
				};
			});
		}

		/// <summary>
		/// Energy reward. It shows the guide tip, starts the energy animation object and effect,
		/// and plays the spine sound after 2 s. When the energy clip ends, "+amount" shows for 1 s
		/// and the energy bar and water effect update. With isOnlyPlay the spin is not ended and
		/// only the energy display is refreshed. This path needs energyEffectObj to have finished
		/// loading.
		/// </summary>
		private void PlayEngeryEffect(int enegeryNum, bool isOnlyPlay = false)
		{
			ShowGuideTip(1);
			PlayCommonRewardEffect();
			energyEffectObj.SetActive(true);
			energyEffect.Load("eff_011_huodenengliang_zhuanpan_storage");
			energyEffect.SetShaderRenderQueue(energyEffect.ParnetRenderQueue + 1, force_set_child: false);
			energyEffect.CustomDestroy(4f);
			GameUtils.DelayExcute(2f, delegate
			{
				AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.king_spine, waitTriggerFrame: false);
			});
			MoveManager.Singleton.PlayAnimation(energyEffectObj, "energy", play: false, delegate
			{
				energyEffectObj.SetActive(false);
				energyEffSprite.gameObject.SetActive(true);
				energyEffAddLabel.text = "+" + enegeryNum;
				GameUtils.DelayExcute(1f, delegate
				{
					energyEffSprite.gameObject.SetActive(false);
				});
				PlayWaterEffect(enegeryNum);
				if (!isOnlyPlay)
				{
					EndRotate(needGuideCheck: true, needSwitchScene: false);
				}
				else
				{
					CheckEngery();
				}
			}, WrapMode.Once);
		}

		private void PlayAttackEffect()
		{
			AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.attack_01, waitTriggerFrame: false);
			PlayCommonRewardEffect();
			// The spin ends half a second after the reward burst, in scene-switch mode, before the
			// home state moves to the attack view.
			GameUtils.DelayExcute(0.5f, delegate
			{
				EndRotate(needGuideCheck: true, needSwitchScene: true);
				HomeState.HomeState.Run(HomeState.HomeState.HomeStateType.HOME_ATTACK);
			});
		}

		/// <summary>
		/// Steal result. When the thief clip finishes, the spin ends in scene-switch mode and the
		/// home state moves to the steal view. This path needs stealEffectObj to have finished
		/// loading.
		/// </summary>
		private void PlayStealEffect()
		{
			AudioManager.Instance.PlayEffectSound(EffectAudioDefine.AudioEffectSoundType.steal_01, waitTriggerFrame: false);
			ShowGuideTip(3);
			PlayCommonRewardEffect();
			stealEffectObj.SetActive(true);
			MoveManager.Singleton.PlayAnimation(stealEffectObj, "thief", play: false, delegate
			{
				stealEffectObj.SetActive(false);
				EndRotate(needGuideCheck: true, needSwitchScene: true);
				HomeState.HomeState.Run(HomeState.HomeState.HomeStateType.HOME_STEAL);
			}, WrapMode.Once);
		}

		private void PlayCommonRewardEffect()
		{
			rewardEffect.Load("eff_012_zhuanpan_storage");
			rewardEffect.SetShaderRenderQueue(rewardEffect.ParnetRenderQueue + 1, force_set_child: false);
			rewardEffect.CustomDestroy(2f);
		}

		/// <summary>
		/// A negative amount means energy was spent and plays the consumption effect. The bar
		/// always refills from the restore item's live value. The water-surface animation plays
		/// only when the value is from 3 to 49. Its height is fill times 142, clamped to 12..135.
		/// For example, 20 of 50 gives fill 0.4 and a height of 56.8.
		/// </summary>
		private void PlayWaterEffect(int energyNum)
		{
			if (energyNum < 0)
			{
				waterEffect.Load("eff_002_nengliangxiaohao_zhuanpan_storage");
				waterEffect.SetShaderRenderQueue(waterEffect.ParnetRenderQueue + 1, force_set_child: false);
				waterEffect.CustomDestroy(2f);
			}
			currentEngerySprite.fillAmount = (float)engeryItem.Value / (float)engeryItem.MaxValue;
			if (engeryItem.Value < 50 && engeryItem.Value > 2)
			{
				float num = Math.Min(currentEngerySprite.fillAmount, 1f) * 142f;
				num = Math.Min(num, 135f);
				num = Math.Max(num, 12f);
				waterAnimation.transform.localPosition = new Vector3(0f, num);
				waterAnimation.style = UITweener.Style.Once;
				waterAnimation.gameObject.SetActive(true);
				waterAnimation.ResetToBeginning();
				waterAnimation.Play();
				waterAnimation.OnComplete = delegate
				{
					waterAnimation.OnComplete = null;
					waterAnimation.gameObject.SetActive(false);
				};
			}
		}

		/// <summary>
		/// Wheel-change sequence for a new map, run from SwitchComplete. It locks the stage and
		/// shows the first building's unlock energy as deducted. After 1.5 s the energy gain plays.
		/// 3 s later the change effect starts, 1 s later the old slot text is cleared and the new
		/// content label scales in, and 3 s after that the slot gets its real template, the stage
		/// unlocks and the new-map guide is checked.
		/// </summary>
		private void PlayChangeWheelEffect()
		{
			GuideManager.Singleton.OpenStageLock(isOpen: true, 0f);
			List<IslandTemplate> buildingList = IsLandManager.Singleton.getBuildingList(PlayerModelLocator.Instance.mapId);
			int unlockEnergy = 0;
			// Only index 0 is read. An empty building list would throw here, before the null
			// check.
			if (buildingList[0] != null)
			{
				unlockEnergy = buildingList[0].unlockEnergy;
			}
			DeductionOnceEnergy(unlockEnergy, effect: false);
			WheelManager.Singleton.RefreshHomeGold(true);
			goldEffect.Load("eff_002_zhuanpan_storage");
			goldEffect.SetShaderRenderQueue(goldEffect.ParnetRenderQueue + 1);
			GameUtils.DelayExcute(1.5f, delegate
			{
				PlayEngeryEffect(unlockEnergy, isOnlyPlay: true);
				GameUtils.DelayExcute(3f, delegate
				{
					goldEffect.Clear();
					blockBgSprite.gameObject.SetActive(true);
					changeWheelEffect.Load("eff_014_zhuanpanjinbi_zhuanpan_storage");
					changeWheelEffect.SetShaderRenderQueue(changeWheelEffect.ParnetRenderQueue - 1, force_set_child: false);
					changeWheelEffect.CustomDestroy(5f);
					int num = changeWheelId - 1;
					// The slot's real template for the current map replaces the previous map's
					// template that OnShow placed there.
					WheelTemplate realTemplate = WheelManager.Singleton.GetWheelTemplate(changeWheelId, PlayerModelLocator.Instance.mapId);
					WheelItem item = items[num];
					string wheelContent = WheelManager.Singleton.GetEventNameByRewardType(realTemplate);
					GameUtils.DelayExcute(1f, delegate
					{
						item.Text = string.Empty;
						changeNumLabel.gameObject.SetActive(true);
						changeNumLabel.text = wheelContent;
						TweenScale component = changeNumLabel.GetComponent<TweenScale>();
						if (component != null)
						{
							component.enabled = true;
							component.tweenFactor = 0f;
							component.PlayForward();
						}
						GameUtils.DelayExcute(3f, delegate
						{
							changeNumLabel.gameObject.SetActive(false);
							blockBgSprite.gameObject.SetActive(false);
							changeWheelEffect.Clear();
							GuideManager.Singleton.OpenStageLock(isOpen: false, 0f);
							item.SetData(realTemplate);
							GuideManager.Singleton.CheckGuide(GuideTrigger.Trigger_NewMap);
						});
					});
				});
			});
		}

		/// <summary>
		/// Message payload is an object array of [energy, gold]. Energy above zero is shown as
		/// deducted and then played as gained. Gold above zero is deducted on the top bar and
		/// played with gold effect level 5, 2 s later if energy also played. The stage lock is
		/// released after the gold effect, or at once when there is no gold.
		/// </summary>
		private void PlayEnergyAndGoldEffect(MessageObject eb)
		{
			object[] array = (object[])eb.MsgValue;
			int num = (int)array[0];
			int num2 = (int)array[1];
			GuideManager.Singleton.OpenStageLock(isOpen: true, 0f);
			float seconds = 0f;
			if (num > 0)
			{
				DeductionOnceEnergy(num, effect: false);
				PlayEngeryEffect(num, isOnlyPlay: true);
				seconds = 2f;
			}
			if (num2 > 0)
			{
				faceHome.faceTop.DeductionOnceGold(num2);
				GameUtils.DelayExcute(seconds, delegate
				{
					PlayGoldEffect(num2, 5, isOnlyPlay: true);
					GuideManager.Singleton.OpenStageLock(isOpen: false, 0f);
				});
			}
			else
			{
				GuideManager.Singleton.OpenStageLock(isOpen: false, 0f);
			}
		}

		/// <summary>
		/// Fragment checks are skipped in long-press mode, so they do not break into the automatic
		/// spins.
		/// </summary>
		private void CheckPlayFragmentEffect()
		{
			if (playButtonState != PlayButtonState.longPress)
			{
				ActivityManager.Singleton.CheckFragmentInWheel();
			}
		}

		/// <summary>
		/// Drags are handled by horizontal delta with a ±0.1 dead zone. A left drag opens the
		/// building view. A right drag switches menus only after the guide is finished.
		/// </summary>
		private void OnWheelDrag(object sender, EventArgs e)
		{
			DragEvent dragEvent = e as DragEvent;
			if ((double)dragEvent.mDelta.x < -0.1)
			{
				WheelMoveMyIsLand();
			}
			else if ((double)dragEvent.mDelta.x > 0.1 && GuideManager.Singleton.FinishGuide)
			{
				NotificationManager.Instance.Notify("SwitchMenu");
			}
		}

		private void WheelMoveMyIsLand()
		{
			// The drag area is hidden at once, so further drags during the state change do
			// nothing. OnShow turns it back on.
			wheelDragSprite.gameObject.SetActive(false);
			HomeState.HomeState.Run(HomeState.HomeState.HomeStateType.HOME_BUILD);
		}

		/// <summary>
		/// Turns live energy display back on and shows the full or recovering view depending on the
		/// restore item.
		/// </summary>
		private void CheckEngery()
		{
			updateEngery = true;
			if (engeryItem.IsFull)
			{
				OnEngeryFull();
			}
			else
			{
				OnUpdateEngery();
			}
		}

		/// <summary>
		/// Shows energy already reduced by energyNum, before the server value changes, and pauses
		/// live updates. For example, with Value 30 and Max 50 it shows 29/50. At exactly 50/50,
		/// OnUpdateEngery first switches the labels to the recovery timer, then 49/50 shows. With
		/// Value 55 the result of 54 is still above the maximum, so the full view shows "+4".
		/// </summary>
		private void DeductionOnceEnergy(int energyNum = 1, bool effect = true)
		{
			updateEngery = false;
			if (engeryItem.Value - energyNum >= engeryItem.MaxValue)
			{
				ShowFull(engeryItem.Value - energyNum, engeryItem.MaxValue);
			}
			else if (engeryItem.Value == engeryItem.MaxValue)
			{
				OnUpdateEngery();
				ShowEngery(engeryItem.Value - energyNum, engeryItem.MaxValue);
			}
			else
			{
				ShowEngery(engeryItem.Value - energyNum, engeryItem.MaxValue);
			}
			if (effect)
			{
				PlayWaterEffect(-energyNum);
			}
		}

		/// <summary>
		/// Recovery view, used as the restore item's tick handler. It shows the last two
		/// colon-separated parts of the remaining time, so "01:23:45" shows as "23:" and "45".
		/// Fewer than two parts show 00 and 00. Number and bar change only while live updates are
		/// on.
		/// </summary>
		private void OnUpdateEngery(float obj = 0f)
		{
			recoverValueLabel.gameObject.SetActive(true);
			recoverTimeLabel1.gameObject.SetActive(true);
			recoverTimeLabel2.gameObject.SetActive(true);
			engeryFulLabel.gameObject.SetActive(false);
			string[] array = engeryItem.LeftTimeString.Split(':');
			int num = array.Length;
			if (num >= 2)
			{
				recoverTimeLabel1.text = array[num - 2] + ":";
				recoverTimeLabel2.text = array[num - 1];
			}
			else
			{
				recoverTimeLabel1.text = "00";
				recoverTimeLabel2.text = "00";
			}
			recoverValueLabel.text = "+" + engeryItem.AddValue;
			engeryFlagSprite.transform.localPosition = new Vector3(44f, -99f);
			engeryFlagSprite.transform.localEulerAngles = new Vector3(0f, 0f, 38f);
			if (updateEngery)
			{
				ShowEngery(engeryItem.Value, engeryItem.MaxValue);
			}
		}

		/// <summary>
		/// Ignored while a deduction is being shown, so a full tick cannot overwrite it.
		/// </summary>
		private void OnEngeryFull()
		{
			if (updateEngery)
			{
				recoverValueLabel.gameObject.SetActive(false);
				recoverTimeLabel1.gameObject.SetActive(false);
				recoverTimeLabel2.gameObject.SetActive(false);
				engeryFulLabel.gameObject.SetActive(true);
				engeryFlagSprite.transform.localPosition = new Vector3(-23f, -108f);
				engeryFlagSprite.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
				ShowFull(engeryItem.Value, engeryItem.MaxValue);
			}
		}

		/// <summary>
		/// Above the maximum, the surplus shows as "+n" and the bar stays at max/max. For example,
		/// 53 of 50 shows "+3" and 50/50. Otherwise it shows "full" and the actual value.
		/// </summary>
		private void ShowFull(int curValue, int maxValue)
		{
			int num = curValue - maxValue;
			if (num > 0)
			{
				engeryFulLabel.text = "+" + num;
				ShowEngery(maxValue, maxValue);
			}
			else
			{
				engeryFulLabel.text = "full";
				ShowEngery(curValue, maxValue);
			}
		}

		/// <summary>
		/// A maxValue of zero gives a non-finite fill amount.
		/// </summary>
		private void ShowEngery(int curValue, int maxValue)
		{
			currentEngeryLabel.text = $"{curValue}/{maxValue}";
			currentEngerySprite.fillAmount = (float)curValue / (float)maxValue;
		}

		/// <summary>
		/// Tips show only while the guide is unfinished: 1 for energy, 2 for shield, 3 for steal.
		/// Any other type sets an empty sprite name. The tip and its blocking background hide after
		/// 2 s, or earlier through HideGuideTip from EndRotate.
		/// </summary>
		private void ShowGuideTip(int type)
		{
			if (GuideManager.Singleton.FinishGuide)
			{
				guideTipSprite.gameObject.SetActive(false);
				blockBgSprite.gameObject.SetActive(false);
				return;
			}
			guideTipSprite.gameObject.SetActive(true);
			blockBgSprite.gameObject.SetActive(true);
			string spriteName = string.Empty;
			switch (type)
			{
			case 1:
				spriteName = "text_energytip";
				break;
			case 2:
				spriteName = "text_shieldtip";
				break;
			case 3:
				spriteName = "text_stealtip";
				break;
			}
			guideTipSprite.spriteName = spriteName;
			guideTipSprite.MakePixelPerfect();
			guideTipSprite.transform.localScale = new Vector3(1.25f, 1.25f);
			GameUtils.DelayExcute(2f, delegate
			{
				guideTipSprite.gameObject.SetActive(false);
				blockBgSprite.gameObject.SetActive(false);
			});
		}

		private void HideGuideTip()
		{
			guideTipSprite.gameObject.SetActive(false);
			blockBgSprite.gameObject.SetActive(false);
		}

		/// <summary>
		/// Island updates recheck the play-or-build guide only while the home scene is not
		/// switching and the wheel view is the current state.
		/// </summary>
		private void SCIslandInfo(MessageObject eb)
		{
			SceneHome sceneHome = SceneManager.Instance.GetScene(2) as SceneHome;
			if (!sceneHome.isSwitchAnimation && HomeState.HomeState.CurrentType == HomeState.HomeState.HomeStateType.HOME_WHEEL)
			{
				GuideManager.Singleton.CheckPlayOrBuildGuide();
			}
		}

		protected override void OnHide()
		{
			base.OnHide();
		}
	}
}
