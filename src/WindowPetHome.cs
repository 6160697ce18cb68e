/*
 * Shows the player's pets in a selectable list. On every show, and after a successful SCChangePet
 * or SCHatchPet, InitData reloads PetManager's pet data and selects the row of the currently
 * chosen pet. A successful hatch also opens the hatch success window with the new pet id. The
 * nested TopInfo panel shows stars, shield icons and an animated gold total. UIMyPetItem rows draw
 * either a pet or an egg: clicking a pet sends CSChangePet to the server, and clicking an egg
 * opens the hatch window.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.UI.Event;
using Assets.Scripts.Game.Utils;
using Assets.Scripts.Game.Widget;
using UnityEngine;

// ReSharper disable All
public class WindowPetHome : UIWindow
{
    #region Override UIWindow

    private UIList list;
    private TopInfo topInfo;
    private UILabel label_Title;

    protected override void OnInitComponents()
    {
        base.OnInitComponents();

        label_Title = FindChildComponent<UILabel>("Label_Title");
        label_Title.text = Lang.GetValue(MoudleName.pet, "myPets");

        list = FindChildComponent<UIList>("List");
        list.Initialize<UIMyPetItem>(6);

        topInfo = new TopInfo(FindChild("TopInfo"));
        topInfo.Show();

        AddChildMouseClickEvent("IconButton_Back", OnBack);

        // These two subscriptions are made at init and removed in OnDestroy, unlike TopInfo's,
        // which are tied to OnAttachEvent and OnDetachEvent.
        NotificationManager.Instance.Subscribe("SCChangePet", SCChangePet);
        NotificationManager.Instance.Subscribe("SCHatchPet", SCHatchPet);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        NotificationManager.Instance.UnSubscribe("SCChangePet", SCChangePet);
        NotificationManager.Instance.UnSubscribe("SCHatchPet", SCHatchPet);

        if (topInfo != null)
        {
        }
    }

    private void SCHatchPet(MessageObject eb)
    {
        if (eb == null) { return; }
        var value = eb.MsgValue;
        var msg = value as SCHatchPet;
        var result = msg.result;
        // A failed hatch leaves the list untouched.
        if (result)
        {
            var id = msg.petId;

            // The hatch success window receives the pet id from the message before the list is
            // rebuilt.
            WindowManager.ToggleView((int)WindowEnum.WindowPetHatchSuccess, id);

            InitData();
        }
    }

    private void SCChangePet(MessageObject eb)
    {
        if (eb == null) { return; }
        var obj = eb.MsgValue;

        var msg = obj as SCChangePet;

        if (msg != null)
        {
            var result = msg.result;

            if (result)
            {
                // Reached only when the payload is an SCChangePet with result true.
                InitData();
            }
        }
    }

    private void OnBack(object sender, EventArgs e)
    {
        Hide();
    }

    protected override void OnShow()
    {
        base.OnShow();

        InitData();
    }

    private void InitData()
    {
        var petDatas = PetManager.singleton.GetPetDatas();
        list.SetDataProvider(petDatas);

        // Counts rows until the chosen pet id matches; e.g. ids [7, 3, 9] with chosen id 9 selects
        // index 2. If nothing matches, SelectedIndex keeps its previous value.
        var index = 0;
        foreach (var petData in petDatas)
        {
            if (petData.id == PetModelLocator.Instance.currentChoosePetId)
            {
                list.SelectedIndex = index;
                break;
            }

            index++;
        }
    }

    #endregion

    #region TopInfo

    /// <summary>
    /// Top bar with star count, three shield icons and the gold total, which counts up or down with
    /// a scale pop when gold changes.
    /// </summary>
    private class TopInfo : UIWindow
    {
        /// <summary>
        /// Last gold total shown by UpdateGold and the start value of its count tween; it is 0
        /// until UpdateGold first runs, because OnShow does not set it.
        /// </summary>
        private int currentGold;

        private UILabel starLabel;

        private UILabel goldLabel;

        private UISprite[] defenseSprites;

        private IconButton extendBtn;

        public TopInfo(GameObject go)
        {
            ViewRoot = go;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            starLabel = FindChildComponentByPath<UILabel>("layer_engery/Label");
            goldLabel = FindChildComponentByPath<UILabel>("layer_gold/Label");
            extendBtn = FindChildComponentByPath<IconButton>("layer_gold/Extend");
            AddMouseClickEvent(extendBtn.gameObject, OnBuyGold);

            defenseSprites = new UISprite[3];
            for (var i = 0; i < 3; i++)
            {
                // Paths run from Icon_Defense1 to Icon_Defense3, matching the fixed array of 3.
                defenseSprites[i] = FindChildComponentByPath<UISprite>("layer_engery/Icon_Defense" + (i + 1));
            }
        }

        protected override void OnAttachEvent()
        {
            base.OnAttachEvent();

            PlayerModelLocator.Instance.Subscribe("goldOfCharge", UpdateGold);
            PlayerModelLocator.Instance.Subscribe("goldOfGift", UpdateGold);
        }

        protected override void OnDetachEvent()
        {
            base.OnDetachEvent();

            PlayerModelLocator.Instance.UnSubscribe("goldOfCharge", UpdateGold);
            PlayerModelLocator.Instance.UnSubscribe("goldOfGift", UpdateGold);
        }

        protected override void OnShow()
        {
            base.OnShow();

            starLabel.text = PlayerModelLocator.Instance.starNum.ToString();

            var totalGold = PlayerModelLocator.Instance.totalGold;
            goldLabel.text = DataUtils.SplitNum(totalGold);

            // Slots below the shield count show "icon_defense" and the rest "bg_defense"; e.g.
            // shield 2 fills slots 0 and 1 and leaves slot 2 empty.
            for (int i = 0, count = defenseSprites.Length; i < count; i++)
            {
                if (i < PlayerModelLocator.Instance.shield)
                {
                    defenseSprites[i].spriteName = "icon_defense";
                }
                else
                {
                    defenseSprites[i].spriteName = "bg_defense";
                }
            }
        }

        private void OnBuyGold(object sender, EventArgs e)
        {
            WindowManager.ToggleView((int)WindowEnum.WindowShop, null);
        }

        /// <summary>
        /// A null value snaps the label to the current total. Any other value animates the label
        /// from currentGold to the new total over 1 s.
        /// </summary>
        private void UpdateGold(object value = null)
        {
            if (value == null)
            {
                currentGold = PlayerModelLocator.Instance.totalGold;
                goldLabel.text = DataUtils.SplitNum(currentGold);
            }
            else
            {
                if (goldLabel == null) { return; }
                var tweenLabel = TweenLabelIntValue.Begin(goldLabel.gameObject, 1f, currentGold, PlayerModelLocator.Instance.totalGold);
                tweenLabel.OnChangeValue = () =>
                {
                    goldLabel.text = DataUtils.SplitNum(tweenLabel.Value);
                };
                // currentGold is updated at once, not when the tween ends, so a change arriving
                // mid-tween counts from the new total.
                currentGold = PlayerModelLocator.Instance.totalGold;

                var tweenScale = TweenScale.Begin(goldLabel.gameObject, 0.1f, new Vector3(1.1f, 1.1f));
                // Resetting tweenFactor to 0 makes the pop start from normal scale every time. The
                // finish callback sets it to 1 and plays in reverse to shrink back.
                tweenScale.tweenFactor = 0;
                tweenScale.PlayForward();

                tweenLabel.SetOnFinished(() =>
                {
                    tweenScale.tweenFactor = 1;
                    tweenScale.PlayReverse();
                });
            }
        }
    }

    #endregion

    #region My Pet Item

    /// <summary>
    /// One row of the pet list; its prefab is loaded from "Pet/UIMyPetItem" in the constructor.
    /// </summary>
    private class UIMyPetItem : ListItem
    {
        private UISprite sprite_Bg;
        private UISprite sprite_Selected;
        private Transform petParent;
        private UILabel label_NameAndLv;
        private IconButton eggBtn;

        private PetManager.PetData petData;
        private PetItem petItem1;

        public UIMyPetItem()
        {
            Load("Pet/UIMyPetItem");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            sprite_Bg = FindChildComponent<UISprite>("Sprite_Bg");
            sprite_Selected = FindChildComponent<UISprite>("Sprite_Selected");
            petParent = FindChildComponent<Transform>("PetParent");
            label_NameAndLv = FindChildComponent<UILabel>("Label_NameAndLv");
            eggBtn = FindChildComponent<IconButton>("EggBtn");
            AddMouseClickEvent(ViewRoot, OnItemClick);

            // The pet view starts hidden; InitData shows it only for hatched pets.
            petItem1 = new PetItem(FindChild("PetContent"), false);
            petItem1.Show(false);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (petItem1 != null)
            {
                petItem1.Clear();
            }
        }

        protected override void OnData()
        {
            base.OnData();

            if (Data == null) { return; }
            var petData = Data as PetManager.PetData;
            // Cached so OnState can redraw the row without new data.
            this.petData = petData;
            InitData(petData);
        }

        private void InitData(PetManager.PetData petData)
        {
            var id = petData.id;
            var isPet = petData.isPet;

            // Eggs show the egg button, and hatched pets show the pet view, never both.
            eggBtn.gameObject.SetActive(!isPet);
            petItem1.Show(isPet);

            var currentPetId = PetModelLocator.Instance.currentChoosePetId;

            if (isPet)
            {
                var petInfo = PetManager.singleton.GetPetInfoById(id);
                // With no pet info the method returns before the label and selection are set, so
                // those keep what the row showed before.
                if (petInfo == null) { return; }
                var t = PetManager.singleton.GetPetTemplateByIdAndLv(id, petInfo.level);
                label_NameAndLv.text = "LV" + petInfo.level + "   " + t.petName;
                label_NameAndLv.gameObject.SetActive(true);
                // The selection sprite and the "bg_focus" background both mark the pet whose id
                // equals currentChoosePetId.
                sprite_Selected.gameObject.SetActive(currentPetId == id);
                sprite_Bg.spriteName = currentPetId == id ? "bg_focus" : "bg_normal";

                petItem1.SetPetDataInfo(petInfo.id, petInfo.state);
            }
            else
            {
                sprite_Selected.gameObject.SetActive(false);
                label_NameAndLv.gameObject.SetActive(false);
                MoveManager.Singleton.PlayAnimation(eggBtn.gameObject, "Pet_Hatch", false, null, WrapMode.Loop);
            }
        }

        protected override void OnItemClick(object sender, EventArgs e)
        {
            base.OnItemClick(sender, e);

            if (Data == null) { return; }
            var petData = Data as PetManager.PetData;

            var id = petData.id;
            var isPet = petData.isPet;

            if (isPet)
            {
                var msg = new CSChangePet();
                msg.id = id;
                // Only the request is sent here; the window's SCChangePet handler rebuilds the
                // list once the server reports success.
                NetManager.SendMessage(msg);
            }
            else
            {
                sprite_Selected.gameObject.SetActive(false);
                label_NameAndLv.gameObject.SetActive(false);
                WindowManager.ToggleView((int)WindowEnum.WindowPetHatch);
            }
        }

        protected override void OnState()
        {
            // Redraws from the cached petData, so OnData must have run with non-null Data before
            // this is called.
            InitData(petData);
        }
    }

    #endregion
}
