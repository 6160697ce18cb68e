/*
 * Applies a character-info reply to the player model field by field, and forwards two other
 * replies to listeners unchanged. SCCharacterInfo writes a value only when its Specified flag is
 * set, so a reply carrying a few fields leaves the rest of PlayerModelLocator as it was. When
 * wasConnectedFB is true, star and name changes are also copied to LoginController, and star
 * changes may lead to a SendAdjustEvent call.
 */
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Game.Config.Platform;
using Assets.Scripts.Game.Constant;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Moudles.Login;
using Assets.Scripts.Game.Net;


namespace Assets.Scripts.Game.Message.Handler
{
    public class CharacterHandler : GameMessage
    {
        public override void RegisterActions()
        {
            Register(204, SCCharacterInfo);
            Register(615, SCWheelRecord);



            Register(210, OnSCEvmeRioToBindResult);
        }

        /// <summary>
        /// Forwards reply 210 under a notification name that differs from the method name.
        /// </summary>
        void OnSCEvmeRioToBindResult(MsgBase obj)
        {
            NotificationManager.Instance.Notify("_SC_FEIDOUTOBIND_RESULT", obj);
        }

        void SCWheelRecord(MsgBase obj)
        {
            NotificationManager.Instance.Notify("SCWHEELRECORD", obj);
        }

        /// <summary>
        /// This handler raises no notification of its own; its results reach other code only
        /// through the values set with SetValue and the other calls below.
        /// </summary>
        void SCCharacterInfo(MsgBase obj)
        {
            SCCharacterInfo msg = obj as SCCharacterInfo;

            if (msg.serverTimeSpecified)
            {
                TimeUtils.SetServerTimeStamp(msg.serverTime);
            }
            if (msg.character.energySpecified)
            {
                PlayerModelLocator.Instance.SetValue("energy", msg.character.energy);
            }
            if (msg.character.starSpecified)
            {
                PlayerModelLocator.Instance.SetValue("starNum", msg.character.star);
                if (PlayerModelLocator.Instance.wasConnectedFB)
                {
                    LoginController.Instance.RoleLevel = msg.character.star;
                    // The lookup key joins the prefix with the star count, e.g. star 12 gives
                    // "star_12". SendAdjustEvent is called only when a non-empty token comes back.
                    string token = Manager.IsLandManager.Singleton.GetAdjustToken("star_" + msg.character.star);
                    if (token != string.Empty)
                    {
                        PlatformManager.Instance.SendAdjustEvent(token);
                    }
                }
            }

            if (msg.character.photoIdSpecified)
            {
                PlayerModelLocator.Instance.SetValue("charIcon", msg.character.photoId);
            }

            if (msg.character.goldofchargeSpecified)
            {
                PlayerModelLocator.Instance.SetValue("goldOfCharge", msg.character.goldofcharge);
            }

            if (msg.character.goldofgiftSpecified)
            {
                PlayerModelLocator.Instance.SetValue("goldOfGift", msg.character.goldofgift);
            }
            if (msg.character.flagSpecified)
            {
                PlayerModelLocator.Instance.SetValue("flag", msg.character.flag);
            }

            if (msg.character.shieldSpecified)
            {
                PlayerModelLocator.Instance.SetValue("shield", msg.character.shield);
            }

            if (msg.character.nameSpecified)
            {
                PlayerModelLocator.Instance.SetValue("charName", msg.character.name);
                // This log line runs for every reply that carries a name, whether or not
                // wasConnectedFB is set.
                GameLogger.Log("SCCharacterInfo  isfacebook  " + PlayerModelLocator.Instance.wasConnectedFB + "   charName  " + msg.character.name);
                if (PlayerModelLocator.Instance.wasConnectedFB)
                {
                    LoginController.Instance.RoleName = msg.character.name;
                }
            }

            if (msg.character.idSpecified)
            {
                // roleId is stored before initIconSouce is called, so the new id is already in the
                // model when that call runs.
                PlayerModelLocator.Instance.SetValue("roleId", msg.character.id);
                PlatformManager.Instance.initIconSouce();
            }
            if (msg.character.lastUpdateEnergyTImeSpecified)
            {
                PlayerModelLocator.Instance.SetValue("energyRecoverTimes", msg.character.lastUpdateEnergyTIme);
            }
            if (msg.character.wantedSpecified)
            {
                PlayerModelLocator.Instance.SetValue("wanted", msg.character.wanted);
            }
            if (msg.character.petSnacksSpecified)
            {
                PlayerModelLocator.Instance.SetValue("petSnacks", msg.character.petSnacks);
            }
            if (msg.character.bananaSpecified)
            {
                PlayerModelLocator.Instance.SetValue("banana", msg.character.banana);
            }
            if (msg.character.titleSpecified)
            {
                PlayerModelLocator.Instance.SetValue("title", msg.character.title);
            }
            // monthCardInfo is a nested object, so it is checked for null before its
            // endTimeSpecified flag is read. The whole object is stored, not just the end time.
            if (msg.character.monthCardInfo != null && msg.character.monthCardInfo.endTimeSpecified)
            {
                PlayerModelLocator.Instance.SetValue("monthCardInfo", msg.character.monthCardInfo);
            }
        }
    }
}
