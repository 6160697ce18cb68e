using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Game.Message.ModelLocator;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.Widget;

namespace Assets.Scripts.Game.Manager
{
    /// <summary>
    /// Refills the player's energy over time: energyRestoreItem follows the player's energy, its cap
    /// and refill step come from the restore table (the VIP step while the month card runs), its
    /// countdown from the server time of the last refill, and it counts down each second.
    /// </summary>
    public class RestoreManager
    {
        private const string ClockName = "energy_restore";

        public static RestoreManager Instance
        {
            get { return SingletonProvider<RestoreManager>.Instance; }
        }

        /// <summary>
        /// The energy refill; null until Init has run with the restore table loaded.
        /// </summary>
        public RestoreItem energyRestoreItem { get; private set; }

        /// <summary>
        /// Builds the energy refill from the table and the player's data, follows their changes and
        /// starts the one-second clock.
        /// </summary>
        public void Init()
        {
            Stop();
            RestoreTemplate template = RoleManager.Singleton.GetRestoreTemplate();
            if (template == null)
            {
                return;
            }
            PlayerModelLocator player = PlayerModelLocator.Instance;
            energyRestoreItem = new RestoreItem(player.energy, template.maxEngery, RestoreValue(template), template.energyRestoreInterval);
            SyncLeftTime();

            player.Subscribe("energy", OnEnergy);
            player.Subscribe("energyRecoverTimes", OnRecoverTime);
            player.Subscribe("vip", OnVip);

            TimerClock clock = TimerManager.Instance.Add(ClockName, float.MaxValue, -1, 0f, 1000);
            clock.OnUpdate += OnSecond;
        }

        /// <summary>
        /// Stops the clock and the following, and forgets the manager.
        /// </summary>
        public void Reset()
        {
            Stop();
            SingletonProvider<RestoreManager>.Clear();
        }

        private void Stop()
        {
            TimerClock clock = TimerManager.Instance.Get(ClockName);
            if (clock != null)
            {
                clock.OnUpdate -= OnSecond;
                TimerManager.Instance.Remove(ClockName);
            }
            PlayerModelLocator.Instance.UnSubscribe("energy", OnEnergy);
            PlayerModelLocator.Instance.UnSubscribe("energyRecoverTimes", OnRecoverTime);
            PlayerModelLocator.Instance.UnSubscribe("vip", OnVip);
            energyRestoreItem = null;
        }

        private static int RestoreValue(RestoreTemplate template)
        {
            return PlayerModelLocator.Instance.vip ? template.energyVIPRestoreValue : template.energyRestoreValue;
        }

        /// <summary>
        /// The countdown runs from the last refill the server made: one interval after it, less
        /// the whole intervals passed since.
        /// </summary>
        private void SyncLeftTime()
        {
            long last = PlayerModelLocator.Instance.energyRecoverTimes;
            float interval = energyRestoreItem.Interval;
            if (last <= 0 || interval <= 0f)
            {
                return;
            }
            float passed = (TimeUtils.GetServerTimeStampNow - last) / 1000f;
            if (passed < 0f)
            {
                passed = 0f;
            }
            energyRestoreItem.LeftTime = interval - passed % interval;
        }

        private void OnSecond(float leftTime)
        {
            if (energyRestoreItem != null)
            {
                energyRestoreItem.Update(1f);
            }
        }

        private void OnEnergy(object value)
        {
            if (energyRestoreItem != null)
            {
                energyRestoreItem.Value = PlayerModelLocator.Instance.energy;
            }
        }

        private void OnRecoverTime(object value)
        {
            if (energyRestoreItem != null)
            {
                SyncLeftTime();
            }
        }

        private void OnVip(object value)
        {
            RestoreTemplate template = RoleManager.Singleton.GetRestoreTemplate();
            if (energyRestoreItem != null && template != null)
            {
                energyRestoreItem.AddValue = RestoreValue(template);
            }
        }
    }
}
