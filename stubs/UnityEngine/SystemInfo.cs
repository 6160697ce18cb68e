// Part of the stand-in for the Unity engine: SystemInfo, facts about the development machine.
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    /// <summary>Kind of device.</summary>
    public enum DeviceType
    {
        Unknown = 0,
        Handheld = 1,
        Console = 2,
        Desktop = 3
    }

    /// <summary>Facts about the machine the program runs on.</summary>
    public static class SystemInfo
    {
        private static string uniqueId;

        public static string operatingSystem
        {
            get { return Environment.OSVersion.ToString(); }
        }

        /// <summary>The player stands in for the phone the game runs on.</summary>
        public static DeviceType deviceType
        {
            get { return DeviceType.Handheld; }
        }

        public static string deviceModel
        {
            get { return "Desktop"; }
        }

        /// <summary>A stable id of this machine and user (hex of a hash of their names).</summary>
        public static string deviceUniqueIdentifier
        {
            get
            {
                if (uniqueId == null)
                {
                    byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                    uniqueId = Convert.ToHexString(hash).ToLowerInvariant();
                }
                return uniqueId;
            }
        }

        public static bool supportsAccelerometer
        {
            get { return false; }
        }

        public static int systemMemorySize
        {
            get { return (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024)); }
        }
    }
}
