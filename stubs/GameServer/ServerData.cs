// Stand-in for the game's server: the data it plays by, read from the same template tables the client ships.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using Assets.Scripts.Game.Template;
using ProtoBuf;

namespace GameServer
{
    /// <summary>
    /// The template tables (protobuf, as the client reads them) and the few things only the server
    /// knows: gift codes, recharge rebate tiers and the neighbours every island starts with.
    /// </summary>
    public class ServerData
    {
        public Wheel Wheel;
        public Island Island;
        public InitRole InitRole;
        public DigMine DigMine;
        public Mall Mall;
        public MonthCard MonthCard;
        public Wanted Wanted;
        public Pet Pet;
        public InitFriend InitFriend;
        public Activity Activity;
        public LoginBonus LoginBonus;
        public Evaluation Evaluation;
        public DailyTask DailyTask;
        public Newbie Newbie;

        /// <summary>
        /// Gift codes this server honours: code -> (reward type, count). Each account may use a
        /// code once.
        /// </summary>
        public readonly Dictionary<string, int[]> GiftCodes = new Dictionary<string, int[]>(StringComparer.OrdinalIgnoreCase)
        {
            { "WELCOME2017", new[] { 1, 20000 } },
            { "ENERGY50", new[] { 4, 50 } },
            { "SHIELDUP", new[] { 5, 1 } },
        };

        /// <summary>
        /// Recharge rebate tiers: total spent (whole currency units) -> rewards (type, count pairs).
        /// </summary>
        public readonly SortedDictionary<int, long[]> RebateTiers = new SortedDictionary<int, long[]>
        {
            { 1, new long[] { 4, 20 } },
            { 5, new long[] { 4, 60, 1, 50000 } },
            { 10, new long[] { 4, 150, 1, 150000 } },
        };

        /// <summary>
        /// Neighbours seeded on every server so a new player has someone to attack, rob and befriend.
        /// </summary>
        public readonly string[] NeighbourNames = { "Captain Rex", "Lady Luna", "Old Tom" };

        /// <summary>
        /// Loads every table from the folder holding Wheel.bytes and the others.
        /// </summary>
        /// <summary>
        /// The login key of the client's service settings (Configs/ios_service.json beside the
        /// templates' Data folder), which signs logins and ad rewards; null when not found.
        /// </summary>
        public string LoginKey;

        public static ServerData Load(string templateDir)
        {
            ServerData data = new ServerData();
            string service = Path.Combine(templateDir, "..", "..", "Configs", "ios_service.json");
            if (File.Exists(service))
            {
                Match key = Regex.Match(File.ReadAllText(service), "\"loginKey\"\\s*:\\s*\"([^\"]*)\"");
                data.LoginKey = key.Success ? key.Groups[1].Value : null;
            }
            data.Wheel = Read<Wheel>(templateDir, "Wheel");
            data.Island = Read<Island>(templateDir, "Island");
            data.InitRole = Read<InitRole>(templateDir, "InitRole");
            data.DigMine = Read<DigMine>(templateDir, "DigMine");
            data.Mall = Read<Mall>(templateDir, "Mall");
            data.MonthCard = Read<MonthCard>(templateDir, "MonthCard");
            data.Wanted = Read<Wanted>(templateDir, "Wanted");
            data.Pet = Read<Pet>(templateDir, "Pet");
            data.InitFriend = Read<InitFriend>(templateDir, "InitFriend");
            data.Activity = Read<Activity>(templateDir, "Activity");
            data.LoginBonus = Read<LoginBonus>(templateDir, "LoginBonus");
            data.Evaluation = Read<Evaluation>(templateDir, "Evaluation");
            data.DailyTask = Read<DailyTask>(templateDir, "DailyTask");
            data.Newbie = Read<Newbie>(templateDir, "Newbie");
            return data;
        }

        /// <summary>
        /// The template folder: beside the build (Resources/Data/Templates, copied from the client),
        /// else src/Resources/Data/Templates found upward from the build.
        /// </summary>
        public static string FindTemplateDir()
        {
            string relative = Path.Combine("Resources", "Data", "Templates");
            string dir = AppContext.BaseDirectory;
            string beside = Path.Combine(dir, relative);
            if (File.Exists(Path.Combine(beside, "Wheel.bytes")))
            {
                return beside;
            }
            DirectoryInfo up = new DirectoryInfo(dir);
            while (up != null)
            {
                string candidate = Path.Combine(up.FullName, "src", relative);
                if (File.Exists(Path.Combine(candidate, "Wheel.bytes")))
                {
                    return candidate;
                }
                up = up.Parent;
            }
            throw new DirectoryNotFoundException("template tables (Wheel.bytes ...) not found beside " + dir + " nor in a src/Resources above it");
        }

        /// <summary>
        /// Lower-case hex md5 of the text, as the client signs.
        /// </summary>
        public static string Md5(string text)
        {
            byte[] hash = MD5.HashData(Encoding.UTF8.GetBytes(text ?? string.Empty));
            StringBuilder sb = new StringBuilder();
            foreach (byte b in hash)
            {
                sb.Append(b.ToString("x2"));
            }
            return sb.ToString();
        }

        private static T Read<T>(string dir, string name)
        {
            using (FileStream stream = File.OpenRead(Path.Combine(dir, name + ".bytes")))
            {
                return Serializer.Deserialize<T>(stream);
            }
        }

        public RestoreTemplate Restore
        {
            get { return InitRole.restoreTemplates[0]; }
        }

        public FriendTemplate FriendRules
        {
            get { return InitFriend.friendTemplate[0]; }
        }

        /// <summary>
        /// The row of an island's building at a level, or null past its last level.
        /// </summary>
        public IslandTemplate GetBuilding(int islandId, int type, int level)
        {
            foreach (IslandTemplate row in Island.islandTemplate)
            {
                if (row.islandId == islandId && row.buildingType == type && row.buildingLv == level)
                {
                    return row;
                }
            }
            return null;
        }

        /// <summary>
        /// The building types of an island, in table order, each once.
        /// </summary>
        public List<int> GetBuildingTypes(int islandId)
        {
            List<int> types = new List<int>();
            foreach (IslandTemplate row in Island.islandTemplate)
            {
                if (row.islandId == islandId && !types.Contains(row.buildingType))
                {
                    types.Add(row.buildingType);
                }
            }
            return types;
        }

        public int FirstIslandId
        {
            get { return Island.islandConfigTemplate[0].startIslandId; }
        }

        public int LastIslandId
        {
            get { return Island.islandConfigTemplate[0].endIslandId; }
        }

        public List<WheelTemplate> GetWheelSlots(int mapId)
        {
            List<WheelTemplate> slots = Wheel.wheeloTmpls.FindAll(t => t.mapId == mapId);
            slots.Sort((a, b) => a.wheelId.CompareTo(b.wheelId));
            return slots;
        }

        public DigMineTemplate GetMiner(int islandId, int minerId)
        {
            return DigMine.digMineTemplate.Find(t => t.islandId == islandId && t.minerId == minerId);
        }

        public MallTemplate GetProduct(string chargeLevel)
        {
            return Mall.mallTemplates.Find(t => t.chargeLevel == chargeLevel);
        }

        public PetTemplate GetPetLevel(int petId, int level)
        {
            return Pet.petTemplates.Find(t => t.petId == petId && t.petLv == level);
        }
    }
}
