using System;
using System.Collections;
using System.Globalization;
using System.Reflection;

namespace Assets.Scripts.Game.Utils
{
    /// <summary>
    /// Number formatting for labels and filling repeated message fields.
    /// </summary>
    public static class DataUtils
    {
        /// <summary>
        /// The number with thousands separators, e.g. 1234567 gives "1,234,567".
        /// </summary>
        public static string SplitNum(long num)
        {
            return num.ToString("#,0", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A number given as text, with thousands separators; text that is no whole number is
        /// returned as it is.
        /// </summary>
        public static string SplitNum(string num)
        {
            long value;
            if (long.TryParse(num, NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
            {
                return SplitNum(value);
            }
            return num;
        }

        /// <summary>
        /// The number shortened with a unit when useUnit and it reaches a thousand: K, M or B,
        /// rounded to at most the given decimals (1500000 gives "1.5M"); otherwise as SplitNum.
        /// </summary>
        public static string FormatRound(long num, bool useUnit = true, int decimals = 1)
        {
            long abs = Math.Abs(num);
            if (!useUnit || abs < 1000)
            {
                return SplitNum(num);
            }
            string unit;
            double value;
            if (abs >= 1000000000L)
            {
                value = num / 1000000000d;
                unit = "B";
            }
            else if (abs >= 1000000L)
            {
                value = num / 1000000d;
                unit = "M";
            }
            else
            {
                value = num / 1000d;
                unit = "K";
            }
            string format = decimals > 0 ? "#,0." + new string('#', decimals) : "#,0";
            return Math.Round(value, Math.Max(0, decimals), MidpointRounding.AwayFromZero).ToString(format, CultureInfo.InvariantCulture) + unit;
        }

        /// <summary>
        /// Adds the items to the message's repeated field (a list property) of the given name.
        /// </summary>
        public static void AddProtoBufList(object msg, string fieldName, IEnumerable items)
        {
            if (msg == null || items == null)
            {
                return;
            }
            PropertyInfo property = msg.GetType().GetProperty(fieldName, BindingFlags.Public | BindingFlags.Instance);
            if (property == null)
            {
                throw new ArgumentException("No field " + fieldName + " in " + msg.GetType().Name);
            }
            IList list = property.GetValue(msg, null) as IList;
            if (list == null)
            {
                throw new ArgumentException("Field " + fieldName + " of " + msg.GetType().Name + " is not a list");
            }
            foreach (object item in items)
            {
                list.Add(item);
            }
        }
    }
}
