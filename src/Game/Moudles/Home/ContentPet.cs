/*
 * Drives the home screen's pet corner, which shows either an egg button or the player's pet model
 * held by a PetItem. OnInitComponents finds the widgets, registers the egg button and a
 * "verify_pet" guide check with the menu manager, and subscribes four server message handlers that
 * OnDestroy later removes. An SCPetSimpleInfo message chooses between egg and pet through
 * InitPetData, and a successful hatch switches to the pet through RefreshPetData. Change and food
 * replies only update the pet model's state. The showPet and petState fields record what was last
 * displayed, so PlayWheelExpEffect knows whether to play and where.
 */
using Assets.Scripts.Core.Load;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Core.World.RenderUI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.Widget;
using System;
using System.Collections.Generic;
using UnityEngine;
using Assets.Scripts.Core.World;

namespace Assets.Scripts.Game.Moudles.Home
{
    class ContentPet : UIWindow
    {
        IconButton eggBtn;
        PetItem petItem1;
        UIEffect expEffect;
        UIEffect eggEffect;

        /// <summary>
        /// True only after a pet model has been shown. InitPetData clears it first, so an early
        /// return there leaves PlayWheelExpEffect doing nothing.
        /// </summary>
        bool showPet;
        int petState;


        public ContentPet(GameObject obj)
        {
            ViewRoot = obj;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            eggBtn = this.FindChildComponent<IconButton>("EggBtn");
            // The egg starts hidden until pet info arrives and InitPetData decides what to show.
            eggBtn.gameObject.SetActive(false);

            petItem1 = new PetItem(FindChild("PetItem"), true);
            // PetItem registers its click target in the menu manager under this key only if the
            // name is non-empty when its own component setup runs.
            petItem1.petBtnNmae = "btn_home_pet";
            petItem1.Show(false);

            expEffect = new UIEffect(FindChild("Effect_Exp").transform);

            eggEffect = new UIEffect(FindChild("Effect_Egg").transform);

            UIView.AddMouseClickEvent(eggBtn.gameObject, OnClickEgg);

            UIMenuManager.Singleton.AddUI("btn_home_egg", new UIPointData(eggBtn.gameObject, OnClickEgg, 0, 0, false));
            // The first delegate requests all pet info from the server, and the second decides the
            // guide step from the locally held pet list. Any pet with experience above zero or
            // level above 1 ends the guide. Otherwise a chosen pet id other than 0 advances it,
            // and failing both the supplied callback is invoked when it is not null.
            UIMenuManager.Singleton.AddVerfiy("verify_pet", new VerifyData(ViewRoot, () => NetManager.SendMessage(new CSAllPetInfo()), (callback) =>
            {
                List<MPetInfo> petInfoList = Message.ModelLocator.PetModelLocator.Instance.petInfoList;
                foreach (MPetInfo petInfo in petInfoList)
                {
                    if (petInfo.curExp > 0 || petInfo.level > 1)
                    {
                        GuideManager.Singleton.CompleteGuide();
                        return;
                    }
                }
                if (Message.ModelLocator.PetModelLocator.Instance.currentChoosePetId != 0)
                {
                    GuideManager.Singleton.GotoVerifyNextStep();
                    return;
                }
                if (callback != null)
                {
                    callback();
                }
            }));

            // Each subscription here has a matching UnSubscribe in OnDestroy, so the two lists
            // must stay in step.
            NotificationManager.Instance.Subscribe("SCPetSimpleInfo", SCPetSimpleInfo);
            NotificationManager.Instance.Subscribe("SCHatchPet", SCHatchPet);
            NotificationManager.Instance.Subscribe("SCChangePet", SCChangePet);
            NotificationManager.Instance.Subscribe("SCUseFood", SCUseFood);
        }

        /// <summary>
        /// A null, unreadable or failed food reply changes nothing. On success the pet moves to the
        /// Normal state, which PetItem draws with the same model as Happy, so only the animation
        /// changes unless the pet was asleep.
        /// </summary>
        private void SCUseFood(MessageObject eb)
        {
            if (eb == null)
            {
                return;
            }
            SCUseFood mSCUseFood = eb.MsgValue as SCUseFood;
            if (mSCUseFood == null)
            {
                return;
            }
            bool isSCUseFoodSuccess = mSCUseFood.result;
            if (!isSCUseFoodSuccess)
            {
                return;
            }
            petItem1.SetPetDataInfo(mSCUseFood.petId,(int)PetState.Normal);
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            NotificationManager.Instance.UnSubscribe("SCPetSimpleInfo", SCPetSimpleInfo);
            NotificationManager.Instance.UnSubscribe("SCHatchPet", SCHatchPet);
            NotificationManager.Instance.UnSubscribe("SCChangePet", SCChangePet);
            NotificationManager.Instance.UnSubscribe("SCUseFood", SCUseFood);
        }

        /// <summary>
        /// Applies the pet id and state from a successful change reply and ignores null messages,
        /// other payload types and failed results.
        /// </summary>
        void SCChangePet(MessageObject eb)
        {
            if (eb == null)
            {
                return;
            }
            SCChangePet mSCChangePet = eb.MsgValue as SCChangePet;
            if (mSCChangePet != null)
            {
                bool isSCChangePRetSuccsee = mSCChangePet.result;
                if (isSCChangePRetSuccsee)
                {
                    int petId = mSCChangePet.curPetId;
                    int state = mSCChangePet.curPetState;
                    petItem1.SetPetDataInfo(petId, state);
                }
            }
        }

        private void UpdateEggBtnState()
        {
            PetConfigTemplate petConfigTemplate = PetManager.singleton.GetPetConfigTemplate();
            if (petConfigTemplate == null)
            {
                return;
            }
            int eggIslandId = petConfigTemplate.eggIslandId;
            int islandId = Message.ModelLocator.PlayerModelLocator.Instance.mapId;
            PetTemplate petTemplate = PetManager.singleton.GetPetTemplateByIdAndLv(1, 1);
            if (petTemplate == null)
            {
                return;
            }

            bool show = islandId >= eggIslandId;
            eggBtn.gameObject.SetActive(show);

            if (show)
            {
                MoveManager.Singleton.PlayAnimation(eggBtn.gameObject, "egg", false, null, WrapMode.Loop, true);
            }
        }

        /// <summary>
        /// Shows the egg or the pet from the server's summary. Both the pet config and the level 1
        /// panda template must exist; otherwise it returns with showPet false and nothing else
        /// changed.
        /// </summary>
        private void InitPetData(SCPetSimpleInfo scPetSimpleInfo)
        {
            showPet = false;
            PetConfigTemplate petConfigTemplate = PetManager.singleton.GetPetConfigTemplate();
            if (petConfigTemplate == null)
            {
                return;
            }
            int eggIslandId = petConfigTemplate.eggIslandId;
            int islandId = Message.ModelLocator.PlayerModelLocator.Instance.mapId;
            PetTemplate petTemplate = PetManager.singleton.GetPetTemplateByIdAndLv((int)Common.CommonEnum.PetType.PET_PANDA, 1);
            if (petTemplate == null)
            {
                return;
            }

            //判断是否已解锁蛋
            bool show = islandId >= eggIslandId;
            eggBtn.gameObject.SetActive(show);

            //判断是否已经有宠物
            int currentPetId = scPetSimpleInfo.curChoosedPet;
            int petState = scPetSimpleInfo.state;
            int borderPetId = petTemplate.getPetIslandId;
            // The pet is shown only when one is chosen and the map id has reached the template's
            // pet island id. For example, with pet 1 chosen on map 5 and a threshold of 3, the pet
            // appears and the egg hides. With no pet chosen, the egg is shown on every map,
            // overriding the unlock check above.
            if (currentPetId != 0 && islandId >= borderPetId)
            {
                eggBtn.gameObject.SetActive(false);
                petItem1.Show(true);
                petItem1.SetPetDataInfo(scPetSimpleInfo.curChoosedPet, petState);
                showPet = true;
                this.petState = petState;
            }
            else
            {
                petItem1.Show(false);
                eggBtn.gameObject.SetActive(true);
                MoveManager.Singleton.PlayAnimation(eggBtn.gameObject, "egg", false, null, WrapMode.Loop, true);
                eggEffect.Load("eff_001_jindanweifuhua_chongwu_storage");
                // Raises the egg effect one render queue above its parent so it draws over the
                // window.
                eggEffect.SetShaderRenderQueue(eggEffect.ParnetRenderQueue + 1,true);
            }
        }

        /// <summary>
        /// Switches from egg to pet after hatching. The egg button hides, its effect is destroyed
        /// after 0.1 seconds, and the pet model is shown with the new state.
        /// </summary>
        private void RefreshPetData(int petId,int state)
        {
            eggBtn.gameObject.SetActive(false);
            eggEffect.CustomDestroy(0.1f);
            petItem1.Show(true);
            petItem1.SetPetDataInfo(petId, state);
            showPet = true;
            this.petState = state;
        }

        void SCHatchPet(MessageObject eb)
        {
            if (eb == null)
            {
                return;
            }
            SCHatchPet mSCHatchPet = eb.MsgValue as SCHatchPet;
            bool isHatchSuccess = mSCHatchPet.result;
            if (isHatchSuccess)
            {
                int petId = mSCHatchPet.petId;
                int petState = mSCHatchPet.petState;
                // Only a hatched panda switches the view; other ids leave the egg in place.
                if (petId == (int)Common.CommonEnum.PetType.PET_PANDA)
                {
                    RefreshPetData(petId, petState);
                }
            }
        }

        void SCPetSimpleInfo(MessageObject eb)
        {
            object o = eb.MsgValue;
            if (o == null)
            {
                return;
            }

            SCPetSimpleInfo scPetSimpleInfo = o as SCPetSimpleInfo;
            InitPetData(scPetSimpleInfo);
        }



        /// <summary>
        /// Opens the hatch window when the map id has reached the level 1 template's pet island id
        /// and the recorded hatch pet id is 0, and opens the notice window otherwise. With no
        /// template the click does nothing.
        /// </summary>
        private void OnClickEgg(object sender, EventArgs e)
        {
            PetTemplate petTemplate = PetManager.singleton.GetPetTemplateByIdAndLv(1, 1);
            if (petTemplate == null)
            {
                return;
            }
            int borderOpenPetId = petTemplate.getPetIslandId;
            int islandId = Message.ModelLocator.PlayerModelLocator.Instance.mapId;
            int hatchPetId = Message.ModelLocator.PetModelLocator.Instance.hatchPetId;
            if (islandId >= borderOpenPetId && hatchPetId == 0)
            {
                WindowManager.ToggleView((int)WindowEnum.WindowPetHatch);
            }
            else
            {
                WindowManager.ToggleView((int)WindowEnum.WindowPetNotice);
            }
        }

        /// <summary>
        /// Plays only while a pet is shown. The effect draws one queue above its parent and is
        /// destroyed after 2 seconds. It is placed at (-25, -85) when petState is 0 and at (0, -20)
        /// for any other state.
        /// </summary>
        public void PlayWheelExpEffect()
        {
            if (showPet)
            {
                expEffect.Load("eff_006_zhuanpantishengchongwujingyan_chongwu_storage");
                expEffect.SetShaderRenderQueue(expEffect.ParnetRenderQueue+1,false);
                expEffect.CustomDestroy(2f);
                if (petState == 0)
                {
                    expEffect.Transform.localPosition = new Vector3(-25, -85);
                }
                else
                {
                    expEffect.Transform.localPosition = new Vector3(0, -20);
                }
            }
        }
    }
}
