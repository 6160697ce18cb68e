using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Template;

namespace Assets.Scripts.Game.Manager
{
    /// <summary>
    /// The reward for coming back after days away: picks the reward row for the days offline and
    /// opens the offline bonus window when the server reports a return.
    /// </summary>
    public class OffLineBonusManager
    {
        private static OffLineBonusManager instance;

        public static OffLineBonusManager singleTon
        {
            get
            {
                if (instance == null)
                {
                    instance = new OffLineBonusManager();
                }
                return instance;
            }
        }

        /// <summary>
        /// Listens for the offline bonus reply and handles one that already arrived.
        /// </summary>
        public void InitOfflineBonus()
        {
            NotificationManager.Instance.UnSubscribe("SCOfflineBonus", SCOfflineBonus);
            NotificationManager.Instance.Subscribe("SCOfflineBonus", SCOfflineBonus);
            if (PlayerModelLocator.Instance.OfflineBonusData != null)
            {
                ShowBonus(PlayerModelLocator.Instance.OfflineBonusData);
            }
        }

        private void SCOfflineBonus(MessageObject eb)
        {
            ShowBonus(PlayerModelLocator.Instance.OfflineBonusData);
        }

        /// <summary>
        /// Opens the bonus window (its data: the days offline) when there is a reward for them.
        /// </summary>
        private void ShowBonus(SCOfflineBonus bonus)
        {
            if (bonus == null || bonus.offlineDays <= 0 || GetOfflineBonusTemplate(bonus.offlineDays) == null)
            {
                return;
            }
            WindowManager.ShowWindow((int)WindowEnum.WindowOffLineBonus, bonus.offlineDays);
        }

        /// <summary>
        /// The reward row whose day range holds offlineDays; null when none does.
        /// </summary>
        public OfflineBonusTemplate GetOfflineBonusTemplate(int offlineDays)
        {
            LoginBonus table = TemplateManager.GetTemplate<LoginBonus>();
            if (table == null)
            {
                return null;
            }
            return table.offlineBonusTemplate.Find(t => t.offLineMin <= offlineDays && offlineDays <= t.offLineMax);
        }
    }
}
