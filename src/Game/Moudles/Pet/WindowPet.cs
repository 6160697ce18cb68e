/*
 * Pet screen. Each time it is shown, it asks the server for all pet info. The reply picks the
 * currently chosen pet for the PetInfo panel, then asks PetManager about hatchable pets on the
 * player's current map. Successful change-pet replies refresh the panel from PetManager's data.
 * Both subscriptions are made in OnInitComponents and removed in OnDestroy, so they last for the
 * window's whole life, including while it is hidden.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.UI;
using Assets.Scripts.Game.Widget;
using System;
using System.Collections.Generic;


namespace Assets.Scripts.Game.Moudles.Pet
{
    public class WindowPet : UIWindow
    {
        private PetInfo petInfo;
        public WindowPet() 
        {

        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            // PetInfo wraps the "PetInfo" child and is destroyed in OnDestroy.
            petInfo = new PetInfo(this.FindChild("PetInfo", null));

            AddChildMouseClickEvent("IconButton_Help", OnHelp);
            AddChildMouseClickEvent("IconButton_Back", OnBack);
            AddChildMouseClickEvent("IconButton_Home", OnHome);

            NotificationManager.Instance.Subscribe("SCAllPetInfo", SCAllPetInfo);
            NotificationManager.Instance.Subscribe("SCChangePet", SCChangePet);
        }
        private void OnHome(object sender, EventArgs e)
        {
            WindowManager.ToggleView((int)WindowEnum.WindowPetHome);
        }
        protected override void OnShow()
        {
            base.OnShow();
            // The panel is filled only when the SCAllPetInfo reply arrives, not here.
            NetManager.SendMessage(new CSAllPetInfo());
        }
        
        private void SCAllPetInfo(MessageObject eb)
        {
            if (eb == null)
            {
                return;
            }

            SCAllPetInfo resp =  eb.MsgValue as SCAllPetInfo;           
            InitPetData(resp);
            int mapId = PlayerModelLocator.Instance.mapId;
            // The result of GetAllToHatchPetIds is not used by this window.
            PetManager.singleton.GetAllToHatchPetIds(mapId); 
        }
        private void InitPetData(SCAllPetInfo scAllPetInfo)
        {
            int currentPetId = scAllPetInfo.curChoosedPet;
            List<MPetInfo> mPetInfoList = scAllPetInfo.petInfoList;
            // If no entry matches curChoosedPet, the panel gets this empty MPetInfo; if several
            // match, the last one wins. For example, curChoosedPet 3 with ids 1 and 2 gives the
            // empty one.
            MPetInfo mPetInfo = new MPetInfo();
            foreach (MPetInfo tmpPetInfo in mPetInfoList)
            {
                if (tmpPetInfo.id == currentPetId)
                {
                    mPetInfo = tmpPetInfo;
                }
            }
            petInfo.InitPetInfo(mPetInfo);
        }
        private void OnBack(object sender, System.EventArgs e)
        {
            Hide();  
        }
        private void OnHelp(object sender, System.EventArgs e) 
        {
            WindowManager.ToggleView((int)WindowEnum.WindowPetHelp);
        }

        private void SCChangePet(MessageObject eb)
        {
            if (eb == null)
            {
                return;
            }
            // A payload of another type casts to null and is ignored; a false result leaves the
            // panel unchanged.
            SCChangePet scChangePet = eb.MsgValue as SCChangePet;
            if (scChangePet != null)
            {
                bool result = scChangePet.result;
                if (result)
                {
                    int temPetInfoId = scChangePet.curPetId;
                    // The panel is refreshed from PetManager's lookup by the new id, not from data
                    // in the reply itself.
                    MPetInfo mPetInfo = PetManager.singleton.GetPetInfoById(temPetInfoId);
                    petInfo.InitPetInfo(mPetInfo);
                }
            }
        }
        protected override void OnDestroy()
        {
            base.OnDestroy();

            NotificationManager.Instance.UnSubscribe("SCAllPetInfo", SCAllPetInfo);
            NotificationManager.Instance.UnSubscribe("SCChangePet", SCChangePet);

            // The null check covers a destroy before OnInitComponents created the panel.
            if (petInfo != null)
            {
                petInfo.Destroy();
            }
        }
    }
}
