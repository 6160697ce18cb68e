using System.Collections.Generic;
using System.Text;

namespace Assets.Scripts.Core.Load
{
    /// <summary>
    /// A resource version list: one line per file, "name,md5,size" (md5 a number).
    /// </summary>
    public class VersionInfo
    {
        public VersionInfo()
        {
            FileMd5Lists = new Dictionary<string, ResInfo>();
        }

        /// <summary>
        /// The files by name.
        /// </summary>
        public Dictionary<string, ResInfo> FileMd5Lists { get; private set; }

        /// <summary>
        /// Reads the list from its text; malformed lines are skipped.
        /// </summary>
        public static VersionInfo Parse(string text)
        {
            VersionInfo info = new VersionInfo();
            if (string.IsNullOrEmpty(text))
            {
                return info;
            }
            foreach (string rawLine in text.Split('\n'))
            {
                string[] parts = rawLine.Trim().Split(',');
                int md5;
                int size;
                if (parts.Length == 3 && parts[0].Length > 0 && int.TryParse(parts[1], out md5) && int.TryParse(parts[2], out size))
                {
                    info.FileMd5Lists[parts[0]] = new ResInfo(parts[0], md5, size);
                }
            }
            return info;
        }

        /// <summary>
        /// The list as text, as Parse reads it.
        /// </summary>
        public string ToText()
        {
            StringBuilder sb = new StringBuilder();
            foreach (ResInfo res in FileMd5Lists.Values)
            {
                sb.Append(res.Name).Append(',').Append(res.Md5).Append(',').Append(res.Size).Append('\n');
            }
            return sb.ToString();
        }
    }
}
