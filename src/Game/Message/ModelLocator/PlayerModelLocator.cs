using System.Collections.Generic;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.Utils;
using Assets.Scripts.Game.Manager;

namespace Assets.Scripts.Game.Message.ModelLocator
{
    /// <summary>
    /// Lazily created shared store for the player's own data. Values set by name (SetValue) are
    /// announced to the callbacks subscribed to that name; UnSubscribe takes a callback off again.
    /// </summary>
    internal class PlayerModelLocator : Model
    {
        private static PlayerModelLocator instance;

        /// <summary>
        /// Callbacks by notification key, one dispatcher per key on the notification manager.
        /// </summary>
        private readonly Dictionary<string, List<PropCallback>> callbacks = new Dictionary<string, List<PropCallback>>();

        public static PlayerModelLocator Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new PlayerModelLocator();
                }
                return instance;
            }
        }

        /// <summary>
        /// The player's id on the server.
        /// </summary>
        public string roleId { get; set; }

        public string charName { get; set; }

        /// <summary>
        /// Portrait id.
        /// </summary>
        public int charIcon { get; set; }

        public int flag { get; set; }

        public int title { get; set; }

        public int energy { get; set; }

        /// <summary>
        /// Server time of the last energy refill.
        /// </summary>
        public long energyRecoverTimes { get; set; }

        public int starNum { get; set; }

        public int shield { get; set; }

        /// <summary>
        /// Gold bought with money.
        /// </summary>
        public int goldOfCharge { get; set; }

        /// <summary>
        /// Gold won in the game.
        /// </summary>
        public int goldOfGift { get; set; }

        /// <summary>
        /// All the player's gold: bought and won.
        /// </summary>
        public int totalGold
        {
            get { return goldOfCharge + goldOfGift; }
        }

        /// <summary>
        /// Bounty tokens.
        /// </summary>
        public int wanted { get; set; }

        public int petSnacks { get; set; }

        public int banana { get; set; }

        /// <summary>
        /// The month card; null while the player never had one.
        /// </summary>
        public MMonthCardInfo monthCardInfo { get; set; }

        /// <summary>
        /// True while the month card runs: it ends after the current server time.
        /// </summary>
        public bool vip
        {
            get { return monthCardInfo != null && monthCardInfo.endTime > TimeUtils.GetServerTimeStampNow; }
        }

        /// <summary>
        /// Id of the island the player builds on.
        /// </summary>
        public int mapId { get; set; }

        /// <summary>
        /// The buildings of the current island; the same list as the island's own.
        /// </summary>
        public List<MBuilding> listBuilding { get; set; }

        public bool wasConnectedFB { get; set; }

        /// <summary>
        /// True on the player's first login, when the role name still has to be given.
        /// </summary>
        public bool isCreateRoleName { get; set; }

        /// <summary>
        /// The player's own Facebook profile.
        /// </summary>
        public FaceBookPlayerData selfInfoData { get; set; }

        /// <summary>
        /// The last rating prompt the server sent.
        /// </summary>
        public SCEvaluation fiveStarData { get; set; }

        /// <summary>
        /// The last offline bonus the server sent.
        /// </summary>
        public SCOfflineBonus OfflineBonusData { get; set; }

        /// <summary>
        /// Puts a changed building in place of the building of the same type in listBuilding, or
        /// adds it when that type is not there yet.
        /// </summary>
        public void UpdateBuidling(MBuilding building)
        {
            if (building == null)
            {
                return;
            }
            if (listBuilding == null)
            {
                listBuilding = new List<MBuilding>();
            }
            for (int i = 0; i < listBuilding.Count; i++)
            {
                if (listBuilding[i].type == building.type)
                {
                    listBuilding[i] = building;
                    return;
                }
            }
            listBuilding.Add(building);
        }

        /// <summary>
        /// True when every building of the current island has reached its top level, so the last
        /// build of the island is done.
        /// </summary>
        public bool isLastBuild()
        {
            if (listBuilding == null || listBuilding.Count == 0)
            {
                return false;
            }
            foreach (MBuilding building in listBuilding)
            {
                if (IsLandManager.Singleton.GetTemplate(mapId, building.type, building.level + 1) != null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sets a value by name and announces it; a new month card also announces vip.
        /// </summary>
        public override void SetValue(string propName, object value)
        {
            base.SetValue(propName, value);
            if (propName == "monthCardInfo")
            {
                NotificationManager.Instance.Notify(GetKey("vip"), vip);
            }
        }

        /// <summary>
        /// Calls back with the new value each time the named value is set; a callback is added once.
        /// </summary>
        public override void Subscribe(string propName, PropCallback CallBack)
        {
            string key = GetKey(propName);
            List<PropCallback> list;
            if (!callbacks.TryGetValue(key, out list))
            {
                list = new List<PropCallback>();
                callbacks.Add(key, list);
                NotificationManager.Instance.Subscribe(key, OnValueSet);
            }
            if (!list.Contains(CallBack))
            {
                list.Add(CallBack);
            }
        }

        /// <summary>
        /// Takes a callback off the named value.
        /// </summary>
        public void UnSubscribe(string propName, PropCallback CallBack)
        {
            string key = GetKey(propName);
            List<PropCallback> list;
            if (!callbacks.TryGetValue(key, out list))
            {
                return;
            }
            list.Remove(CallBack);
            if (list.Count == 0)
            {
                callbacks.Remove(key);
                NotificationManager.Instance.UnSubscribe(key, OnValueSet);
            }
        }

        /// <summary>
        /// Drops every callback and the instance, so the next access starts from defaults.
        /// </summary>
        public override void Reset()
        {
            foreach (string key in callbacks.Keys)
            {
                NotificationManager.Instance.UnSubscribe(key, OnValueSet);
            }
            callbacks.Clear();
            base.Reset();
            instance = null;
        }

        /// <summary>
        /// The key SetValue announces a value under: the model's name, a colon and the value's name.
        /// </summary>
        private string GetKey(string propName)
        {
            return ToString() + ":" + propName;
        }

        private void OnValueSet(MessageObject eb)
        {
            List<PropCallback> list;
            if (!callbacks.TryGetValue(eb.MsgName, out list))
            {
                return;
            }
            // A callback may unsubscribe itself, so the list is copied first.
            foreach (PropCallback callback in list.ToArray())
            {
                if (callback != null)
                {
                    callback(eb.MsgValue);
                }
            }
        }
    }
}
