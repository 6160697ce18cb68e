/*
 * Keeps the pet model on PetModelLocator in step with pet server messages. Handlers that change
 * state first apply the message to the shared pet list, selected pet id, hatch id or skill time,
 * and only then broadcast it under the message's own name, so listeners read state that is already
 * updated. Most handlers also raise a guide notification keyed by the message type. Entries in
 * petInfoList are matched by id, and the first match is the one changed.
 */
using Assets.Scripts.Core.Manager;

using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Message.ModelLocator;

namespace Assets.Scripts.Game.Message.Handler
{
    public class PetHandler : GameMessage
    {
        public PetHandler()
            : base()
        {
        }

        public override void RegisterActions()
        {
            Register((short)MsgType.SCPetSimpleInfo, SCPetSimpleInfo);
            Register((short)MsgType.SCAllPetInfo, SCAllPetInfo);
            Register((short)MsgType.SCHatchPet, SCHatchPet);
            Register((short)MsgType.SCUseLove, SCUseLove);
            Register((short)MsgType.SCUseFood, SCUseFood);
            Register((short)MsgType.SCLevelUp, SCLevelUp);
            Register((short)MsgType.SCChangePet, SCChangePet);
        }

        /// <summary>
        /// Updates the selected pet and its skill time. A message of another type skips the update
        /// but is still broadcast.
        /// </summary>
        private void SCChangePet(MsgBase obj)
        {
            if (obj == null)
            {
                return;
            }
            SCChangePet scChangePet = obj as SCChangePet;
            if (scChangePet != null)
            {
                PetModelLocator.Instance.currentChoosePetId = scChangePet.curPetId;
                PetModelLocator.Instance.petSkillTime = scChangePet.curPetLeftTime;
            }
            NotificationManager.Instance.Notify("SCChangePet", obj);
        }

        private void SCLevelUp(MsgBase obj)
        {
            if (obj == null)
            {
                return;
            }
            SCLevelUp scLevelUp = obj as SCLevelUp;
            bool scLevelUpResult = scLevelUp.result;
            if (scLevelUpResult)
            {
                int levelPetId = scLevelUp.petId;
                int newLevel = scLevelUp.newLevel;
                int newExp = scLevelUp.newExp;
                int count = 0;
                // Only a successful level-up touches the list. The loop keeps count as the
                // position of the current entry so the write goes through the list index. If no
                // pet has the id, nothing changes and both notifications still fire.
                foreach (MPetInfo petInfo in PetModelLocator.Instance.petInfoList)
                {
                    if (petInfo.id == levelPetId)
                    {
                        PetModelLocator.Instance.petInfoList[count].level = newLevel;
                        PetModelLocator.Instance.petInfoList[count].curExp = newExp;
                        break;
                    }
                    count++;
                }
            }
            NotificationManager.Instance.Notify("SCLevelUp", obj);
            // The guide key is the prefix followed by the message type's numeric value as decimal
            // text, which gives each message type its own guide key.
            NotificationManager.Instance.Notify("Guide_Message" + ((ushort) MsgType.SCLevelUp));
        }

        private void SCUseFood(MsgBase obj)
        {
            if (obj == null)
            {
                return;
            }
            SCUseFood scUseFood = obj as SCUseFood;
            if (scUseFood != null)
            {
                long newLeftTime = scUseFood.newLeftTime;
                // The returned time is stored as the current skill time whichever pet the food was
                // used on. The matching pet's state is then set to 1.
                PetModelLocator.Instance.petSkillTime = newLeftTime;
                int count = 0;
                foreach (MPetInfo petInfo in PetModelLocator.Instance.petInfoList)
                {
                    if (petInfo.id == scUseFood.petId)
                    {
                        PetModelLocator.Instance.petInfoList[count].state = 1;
                        break;
                    }
                    count++;
                }
            }
            NotificationManager.Instance.Notify("SCUseFood", obj);
            NotificationManager.Instance.Notify("Guide_Message" + ((ushort) MsgType.SCUseFood));
        }

        private void SCUseLove(MsgBase obj)
        {
            // There is no null check here. The message is forwarded to both listeners as received,
            // and the model is not touched.
            NotificationManager.Instance.Notify("SCUseLove", obj);
            NotificationManager.Instance.Notify("Guide_Message" + ((ushort) MsgType.SCUseLove));
        }

        private void SCHatchPet(MsgBase obj)
        {
            if (obj == null)
            {
                return;
            }
            SCHatchPet scHatchPet = obj as SCHatchPet;
            bool scHatchPetResult = scHatchPet.result;
            if (scHatchPetResult)
            {
                int hatchPetId = scHatchPet.petId;
                int hatchPetState = scHatchPet.petState;
                PetModelLocator.Instance.hatchPetId = hatchPetId;
                // A new entry starts at level 1 with zero experience and zero left time, and takes
                // its state from the message. It is appended without checking for an existing
                // entry with that id, so a second hatch of the same id adds a second entry.
                MPetInfo newPetInfo = new MPetInfo
                {
                    curExp = 0,
                    id = hatchPetId,
                    leftTime = 0,
                    level = 1,
                    state = hatchPetState
                };
                PetModelLocator.Instance.petInfoList.Add(newPetInfo);
            }
            NotificationManager.Instance.Notify("SCHatchPet", obj);
            NotificationManager.Instance.Notify("Guide_Message" + ((ushort) MsgType.SCHatchPet));
        }

        private void SCAllPetInfo(MsgBase obj)
        {
            if (obj == null)
            {
                return;
            }
            SCAllPetInfo scAllPetInfo = obj as SCAllPetInfo;
            if (scAllPetInfo != null)
            {
                PetModelLocator.Instance.currentChoosePetId = scAllPetInfo.curChoosedPet;
                // The model takes the message's own list object, so later edits through
                // petInfoList act on that same list.
                PetModelLocator.Instance.petInfoList = scAllPetInfo.petInfoList;
                foreach (MPetInfo item in scAllPetInfo.petInfoList)
                {
                    if (item.id == scAllPetInfo.curChoosedPet)
                    {
                        // Skill time comes from the entry of the selected pet. If no entry has
                        // that id, the previous skill time stays.
                        PetModelLocator.Instance.petSkillTime = item.leftTime;
                        break;
                    }
                }
            }
            NotificationManager.Instance.Notify("SCAllPetInfo", obj);
            NotificationManager.Instance.Notify("Guide_Message" + ((ushort) MsgType.SCAllPetInfo));
        }

        private void SCPetSimpleInfo(MsgBase obj)
        {
            SCPetSimpleInfo scPetSimpleInfo = obj as SCPetSimpleInfo;
            if (scPetSimpleInfo != null)
            {
                // Both the hatch id and the selected id are set to the selected pet from the
                // message.
                PetModelLocator.Instance.hatchPetId = scPetSimpleInfo.curChoosedPet;
                PetModelLocator.Instance.currentChoosePetId = scPetSimpleInfo.curChoosedPet;
            }
            NotificationManager.Instance.Notify("SCPetSimpleInfo", obj);
        }
    }
}
