/*
 * Shows and drives the detail panel for the chosen pet: its level, experience bar, current and
 * next skill power, snack and banana counts, and a countdown taken from
 * PetModelLocator.petSkillTime. InitPetInfo fills the panel from an MPetInfo and starts the
 * countdown. The feed, love and level-up buttons only send requests; the panel is refreshed when
 * the matching SCUseFood, SCUseLove or SCLevelUp notification comes back with result true. Every
 * subscription made in OnInitComponents is removed in OnDestroy, which also releases the timer
 * registered under EventTimerId.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.RenderUI;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Home;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.UI.Event;
using Assets.Scripts.Game.Widget;
using System;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Pet
{
    class PetInfo : UIWindow
    {
        private UISlider slider_Exp;
        private UILabel label_PetName;
        private UILabel label_PetLv;
        private UILabel label_ExpBar;
        private UILabel label_CurrentValue;
        private UILabel label_NextValue;
        private UILabel label_LoveValue;
        private UILabel label_BiscuitsValue;
        private UILabel label_SkillValue;
        private IconButton iconButton_ExpUp;

        /// <summary>
        /// Countdown returned by TimerManager for EventTimerId. PetSkillTimer attaches its OnUpdate
        /// and OnComplete handlers, and they are detached before the id is removed, so a clock that
        /// is no longer tracked never writes the label.
        /// </summary>
        private TimerClock EventClock;

        private UISprite iconButton_Skill;
        private UILabel label_SkillDes;

        private UILabel label_BottomSkillDes;

        private Transform iconButton_Love;
        private PetItem petItem1;

        /// <summary>
        /// uiEffect plays the short one-off effects after feeding, loving or levelling.
        /// rest_UIEffect holds the resting effect that InitPetInfo loads one render queue below
        /// uiEffect's parent.
        /// </summary>
        private UIEffect uiEffect;
        private UIEffect rest_UIEffect;

        /// <summary>
        /// A fixed timer id shared by PetSkillTimer and OnCompleteEventClock. Reusing it lets a new
        /// countdown take the place of the old one after Remove.
        /// </summary>
        private string EventTimerId = "event_clock_pet";

        public PetInfo(GameObject go)
        {
            // Only the root is stored here; the child lookups happen in OnInitComponents.
            ViewRoot = go;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            slider_Exp = FindChildComponent<UISlider>("Slider_Exp");
            // The bar starts empty until InitPetInfo or a server reply sets the ratio.
            slider_Exp.value = 0;
            label_PetName = FindChildComponent<UILabel>("Label_PetName");
            label_PetLv = FindChildComponent<UILabel>("Label_PetLv");
            label_ExpBar = FindChildComponent<UILabel>("Label_ExpBar");
            label_CurrentValue = FindChildComponent<UILabel>("Label_CurrentValue");
            label_NextValue = FindChildComponent<UILabel>("Label_NextValue");
            label_LoveValue = FindChildComponent<UILabel>("Label_LoveValue");
            label_BiscuitsValue = FindChildComponent<UILabel>("Label_BiscuitsValue");
            label_SkillValue = FindChildComponent<UILabel>("Label_SkillValue");
            iconButton_ExpUp = FindChildComponent<IconButton>("IconButton_ExpUp");

            iconButton_Skill = FindChildComponent<UISprite>("IconButton_Skill");

            label_SkillDes = FindChildComponent<UILabel>("Label_SkillDes");
            // The skill description starts hidden; OnSkillPress shows it only while the skill icon
            // is held down.
            label_SkillDes.text = Lang.GetValue(MoudleName.pet, "dialogGo");
            label_SkillDes.gameObject.SetActive(false);
            AddChildMouseClickEvent("IconButton_Biscuits", OnBiscuitsClick);
            AddChildMouseClickEvent("IconButton_Love", OnLoveClick);
            AddChildMouseClickEvent("IconButton_ExpUp", OnExpUp);
            UIView.AddMousePressEvent(iconButton_Skill.gameObject, OnSkillPress);
            // Each Subscribe here has a matching UnSubscribe in OnDestroy. A new subscription
            // added without removing it there would leave this window's handler registered after
            // the window is destroyed.
            NotificationManager.Instance.Subscribe("SCUseLove", SCUseLove);
            NotificationManager.Instance.Subscribe("SCUseFood", SCUseFood);
            NotificationManager.Instance.Subscribe("SCLevelUp", SCLevelUp);

            // These keep the snack and banana labels in step with the player model even when the
            // counts change outside this panel.
            PlayerModelLocator.Instance.Subscribe("petSnacks", OnPetSnackspChanged);
            PlayerModelLocator.Instance.Subscribe("banana", OnBananaChanged);
            label_BottomSkillDes = FindChildComponent<UILabel>("Label_BottomSkillDes");
            iconButton_Love = FindChildComponent<Transform>("IconButton_Love");

            petItem1 = new PetItem(FindChild("PetContent"), false);
            uiEffect = new UIEffect(FindChild("UIEffect").transform);
            rest_UIEffect = new UIEffect(FindChild("Rest_UIEffect").transform);

            // Registers the three buttons with UIMenuManager by key. The eat and love entries also
            // pass PetEatCheck and PetLoveCheck, which act when the matching stock has run out.
            UIMenuManager.Singleton.AddUI("btn_pet_eat", new UIPointData(FindChild("IconButton_Biscuits"), OnBiscuitsClick, 0, 0, true, PetEatCheck));
            UIMenuManager.Singleton.AddUI("btn_pet_love", new UIPointData(FindChild("IconButton_Love"), OnLoveClick, 0, 0, true, PetLoveCheck));
            UIMenuManager.Singleton.AddUI("btn_pet_levelup", new UIPointData(FindChild("IconButton_ExpUp"), OnExpUp, 0, 0, false));
        }

        /// <summary>
        /// Check for the btn_pet_eat entry. Once petSnacks is zero or below, it hides the top UI
        /// through TopManager and completes the current guide. While snacks remain, it does
        /// nothing.
        /// </summary>
        private void PetEatCheck()
        {
            if (PlayerModelLocator.Instance.petSnacks <= 0)
            {
                TopManager.Instance.HideTop(1, false);
                GuideManager.Singleton.CompleteGuide();
            }
        }

        /// <summary>
        /// Counterpart for btn_pet_love. With no bananas left, the guide moves to its next step
        /// instead of completing.
        /// </summary>
        private void PetLoveCheck()
        {
            if (PlayerModelLocator.Instance.banana <= 0)
            {
                GuideManager.Singleton.GotoNextStep();
            }
        }

        private void OnSkillPress(object sender, EventArgs e)
        {
            // The handler expects every press to arrive as a PressEvent. The label is shown on
            // press and hidden on release.
            PressEvent evt = e as PressEvent;
            var isPress = evt.isPress;
            if (isPress)
            {
                label_SkillDes.gameObject.SetActive(true);
            }
            else
            {
                label_SkillDes.gameObject.SetActive(false);
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            if (petItem1 != null)
            {
                petItem1.Destroy();
            }
            NotificationManager.Instance.UnSubscribe("SCUseLove", SCUseLove);
            NotificationManager.Instance.UnSubscribe("SCUseFood", SCUseFood);
            NotificationManager.Instance.UnSubscribe("SCLevelUp", SCLevelUp);
            PlayerModelLocator.Instance.UnSubscribe("petSnacks", OnPetSnackspChanged);
            PlayerModelLocator.Instance.UnSubscribe("banana", OnBananaChanged);
            // A clock exists here only if PetSkillTimer has already run with a positive time.
            if (EventClock != null)
            {
                // Releases the clock as its completion does.
                OnCompleteEventClock();
                EventClock = null;
            }
        }

        /// <summary>
        /// Rebuilds the skill countdown from PetModelLocator.petSkillTime, divided by 1000 before
        /// use. A positive result replaces any existing clock with a new one under EventTimerId and
        /// clears the label until the first update writes the time left. Zero or less stops the
        /// current clock, if there is one, and shows 00:00:00. For example, a petSkillTime of 5000
        /// gives 5 and starts a new clock, while 0 shows zeros.
        /// </summary>
        private void PetSkillTimer()
        {
            var time = PetModelLocator.Instance.petSkillTime / 1000;
            if (time > 0)
            {
                // The old clock's handlers are detached before it is removed, so only the new
                // clock writes label_SkillValue.
                if (EventClock != null)
                {
                    EventClock.OnUpdate -= OnUpdateEventClock;
                    EventClock.OnComplete -= OnCompleteEventClock;
                    TimerManager.Instance.Remove(EventTimerId);
                }
                EventClock = TimerManager.Instance.Add(EventTimerId, time, -1, 1);
                EventClock.OnUpdate += OnUpdateEventClock;
                EventClock.OnComplete += OnCompleteEventClock;

                label_SkillValue.text = string.Empty;
            }
            else
            {
                // The stopped clock keeps its handlers and stays in EventClock. A later positive
                // time or OnDestroy detaches them.
                if (EventClock != null)
                {
                    EventClock.Stop();
                }
                label_SkillValue.text = "00:00:00";
            }
        }

        /// <summary>
        /// Writes the formatted time left on each tick while it is positive. At zero it leaves the
        /// text for OnCompleteEventClock to clear.
        /// </summary>
        private void OnUpdateEventClock(float obj)
        {
            if (EventClock.LeftTime > 0)
            {
                label_SkillValue.text = EventClock.LeftTimeString;
            }
        }

        /// <summary>
        /// Runs both on the clock's own completion and from OnDestroy. It clears the label,
        /// detaches both handlers, stops the clock and removes it from TimerManager. Because it
        /// dereferences EventClock, it needs a non-null clock.
        /// </summary>
        private void OnCompleteEventClock()
        {
            label_SkillValue.text = string.Empty;
            EventClock.OnUpdate -= OnUpdateEventClock;
            EventClock.OnComplete -= OnCompleteEventClock;
            EventClock.Stop();
            TimerManager.Instance.Remove(EventTimerId);
        }

        #region EventSubscriber  
        /// <summary>
        /// Handles the level-up reply. On success it loads the templates for the new level and the
        /// next one; if the next one is missing, the next power shown equals the current power. The
        /// bar shows newExp over the new level's upExp. For example, 40 of 200 gives 0.2, so the
        /// love button stays and the level-up button is hidden. A ratio of 1 or more swaps them. A
        /// failed result changes nothing.
        /// </summary>
        private void SCLevelUp(MessageObject eb)
        {
            if (eb == null)
            {
                return;
            }
            SCLevelUp msg = eb.MsgValue as SCLevelUp;
            if (msg == null)
            {
                return;
            }
            bool result = msg.result;
            int newExp = msg.newExp;
            if (result == true)
            {
                int newLevel = msg.newLevel;
                int petId = msg.petId;
                var petTemplate = PetManager.singleton.GetPetTemplateByIdAndLv(petId, newLevel);
                // Without a template for the new level, the panel keeps its old values.
                if (petTemplate == null) return;
                var exp = petTemplate.upExp;
                var curSkillPower = petTemplate.skillPower;

                var nextPetTemplate = PetManager.singleton.GetPetTemplateByIdAndLv(petId, newLevel + 1);
                var nextSkillPower = petTemplate.skillPower;
                if (nextPetTemplate != null)
                {
                    nextSkillPower = nextPetTemplate.skillPower;
                }

                label_PetName.text = petTemplate.petName;
                label_PetLv.text = "LV " + petTemplate.petLv;
                label_ExpBar.text = newExp + "/" + exp;
                slider_Exp.value = ((float)newExp) / exp;
                // Exactly one of the love and level-up buttons is visible: love while experience
                // is below the threshold, level-up once it is reached.
                bool maxExp = slider_Exp.value >= 1;
                iconButton_Love.gameObject.SetActive(!maxExp);
                iconButton_ExpUp.gameObject.SetActive(maxExp);

                label_CurrentValue.text = string.Format(Lang.GetValue(MoudleName.pet, "currentPower"), curSkillPower);
                label_NextValue.text = string.Format(Lang.GetValue(MoudleName.pet, "nextPower"), nextSkillPower);
                uiEffect.Load("eff_003_chongwushengji_chongwu_storage");
                // Raising the render queue by one draws the effect above its parent UI.
                uiEffect.SetShaderRenderQueue(uiEffect.ParnetRenderQueue + 1, true);
                uiEffect.CustomDestroy(2.5f);
            }
        }

        /// <summary>
        /// Handles the feed reply. On success it refreshes the snack count from the player model
        /// and rebuilds the countdown from the model's current petSkillTime. It then passes the
        /// reply's pet id to petItem1.SetPetAfterEat before playing the eating effect.
        /// </summary>
        private void SCUseFood(MessageObject eb)
        {
            if (eb == null)
            {
                return;
            }
            SCUseFood msg = eb.MsgValue as SCUseFood;
            if (msg == null)
            {
                return;
            }
            bool result = msg.result;
            if (result == true)
            {//更新饼干数量 倒计时        
                label_BiscuitsValue.text = PlayerModelLocator.Instance.petSnacks.ToString();
                PetSkillTimer();
                petItem1.SetPetAfterEat(msg.petId, 1);
                uiEffect.Load("eff_005_chongwuchilingshi_chongwu_storage");
                uiEffect.SetShaderRenderQueue(uiEffect.ParnetRenderQueue + 1, true);
                uiEffect.CustomDestroy(2.5f);
            }
        }

        /// <summary>
        /// Handles the love reply. Love adds experience without changing level, so the level comes
        /// from PetManager's stored pet info and the bar compares the reply's newExp with that
        /// level's upExp. For example, newExp 150 against upExp 150 gives 1, which hides the love
        /// button and shows level-up.
        /// </summary>
        private void SCUseLove(MessageObject eb)
        {
            if (eb == null)
            {
                return;
            }
            SCUseLove msg = eb.MsgValue as SCUseLove;
            if (msg == null)
            {
                return;
            }
            bool result = msg.result;
            int petId = msg.petId;
            int exp = msg.newExp;
            if (result == true)
            {//更新喜爱度及数量
                label_LoveValue.text = PlayerModelLocator.Instance.banana.ToString();
                var petInfo = PetManager.singleton.GetPetInfoById(petId);
                int petLv = petInfo.level;
                var petTemplate = PetManager.singleton.GetPetTemplateByIdAndLv(petId, petLv);
                if (petTemplate == null) return;
                var upExp = petTemplate.upExp;
                label_ExpBar.text = exp + "/" + upExp;
                slider_Exp.value = ((float)exp) / upExp;
                bool maxExp = slider_Exp.value >= 1;
                iconButton_Love.gameObject.SetActive(!maxExp);
                iconButton_ExpUp.gameObject.SetActive(maxExp);
                uiEffect.Load("eff_004_chongwuchiaixin_chongwu_storage");
                uiEffect.SetShaderRenderQueue(uiEffect.ParnetRenderQueue + 1, true);
                uiEffect.CustomDestroy(2.5f);
            }
        }
        #endregion

        /// <summary>
        /// Sends the level-up request for the chosen pet without a local check. The button's
        /// visibility is set next to the bar in InitPetInfo, SCLevelUp and SCUseLove, and the
        /// result arrives through SCLevelUp.
        /// </summary>
        private void OnExpUp(object sender, EventArgs e)
        {
            var petId = PetModelLocator.Instance.currentChoosePetId;
            CSLevelUp msg = new CSLevelUp();
            msg.id = petId;
            NetManager.SendMessage(msg);
        }

        /// <summary>
        /// With at least one banana, it asks the server to use love on the chosen pet and waits for
        /// SCUseLove. With none, it toggles view 2005 with the Love money type instead of sending.
        /// </summary>
        private void OnLoveClick(object sender, EventArgs e)
        {
            int num = PlayerModelLocator.Instance.banana;
            if (num > 0)
            {
                var petId = PetModelLocator.Instance.currentChoosePetId;
                CSUseLove msg = new CSUseLove();
                msg.petId = petId;
                NetManager.SendMessage(msg);
            }
            else
                WindowManager.ToggleView(2005, RewardManager.MoneyType.Love);
        }

        /// <summary>
        /// Same pattern for snacks: a positive petSnacks sends CSUseFood; otherwise view 2005 is
        /// toggled with the PetSnacks money type.
        /// </summary>
        private void OnBiscuitsClick(object sender, EventArgs e)
        {
            int num = PlayerModelLocator.Instance.petSnacks;
            if (num > 0)
            {
                var petId = PetModelLocator.Instance.currentChoosePetId;
                CSUseFood msg = new CSUseFood();
                msg.id = petId;
                NetManager.SendMessage(msg);
            }
            else
                WindowManager.ToggleView(2005, RewardManager.MoneyType.PetSnacks);
        }

        /// <summary>
        /// The value passed in is ignored; the label re-reads the count from the player model.
        /// </summary>
        private void OnPetSnackspChanged(object value)
        {
            label_BiscuitsValue.text = PlayerModelLocator.Instance.petSnacks.ToString();
        }
        private void OnBananaChanged(object value)
        {
            label_LoveValue.text = PlayerModelLocator.Instance.banana.ToString();
        }

        /// <summary>
        /// Fills the whole panel for one pet and must run after OnInitComponents, since it writes
        /// to the labels found there. If no template exists for the pet's id and level, it returns
        /// before touching anything. Experience, the two skill powers and button visibility follow
        /// the same rules as in SCLevelUp. It also sets the skill icon, restarts the countdown,
        /// fills petItem1 from the pet's state and loads the resting effect.
        /// </summary>
        public void InitPetInfo(MPetInfo mPetInfo)
        {
            var template = PetManager.singleton.GetPetTemplateByIdAndLv(mPetInfo.id, mPetInfo.level);
            if (template == null) return;
            string name = template.petName;
            var exp = template.upExp;
            var curSkillPower = template.skillPower;
            var nextSkillPower = template.skillPower;

            var nextTemplate = PetManager.singleton.GetPetTemplateByIdAndLv(mPetInfo.id, mPetInfo.level + 1);
            if (nextTemplate != null)
            {
                nextSkillPower = nextTemplate.skillPower;
            }
            label_PetName.text = name;
            label_PetLv.text = "LV" + mPetInfo.level;
            label_ExpBar.text = mPetInfo.curExp + "/" + exp;
            slider_Exp.value = ((float)mPetInfo.curExp) / exp;
            label_CurrentValue.text = string.Format(Lang.GetValue(MoudleName.pet, "currentPower"), curSkillPower);
            label_NextValue.text = string.Format(Lang.GetValue(MoudleName.pet, "nextPower"), nextSkillPower);
            label_LoveValue.text = PlayerModelLocator.Instance.banana.ToString();
            label_BiscuitsValue.text = PlayerModelLocator.Instance.petSnacks.ToString();

            bool maxExp = slider_Exp.value >= 1;
            iconButton_Love.gameObject.SetActive(!maxExp);
            iconButton_ExpUp.gameObject.SetActive(maxExp);

            // The sprite name is built from the pet id; for example, id 7 gives skill_7.
            iconButton_Skill.spriteName = "skill_" + mPetInfo.id;

            PetSkillTimer();
            label_BottomSkillDes.text = template.skillDes;
            petItem1.SetPetDataInfo(mPetInfo.id, mPetInfo.state);
            rest_UIEffect.Load("eff_012_chongwuxiuxi_chongwu_storage");
            // The resting effect is placed one queue below uiEffect's parent, so it renders
            // beneath the panel's one-off effects, which sit one above.
            rest_UIEffect.SetShaderRenderQueue(uiEffect.ParnetRenderQueue - 1, true);
        }
    }
}
