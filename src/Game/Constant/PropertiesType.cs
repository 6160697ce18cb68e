/*
 * Turns numeric attribute keys and values into display text. An amend key is a string whose
 * leading integer is the attribute key, optionally followed by '+' or '%'. The AmendKey helpers
 * split off that integer with int.Parse, and the separator decides whether GetAttrValue treats the
 * value as a percent. GetAttrValue picks a format by key, GetNameByKey renders the key as its own
 * digits, and GetBuffTypeStr maps some combat keys to seal names. All methods are static and keep
 * no state.
 */
using System;
using Assets.Scripts.Common;

namespace Assets.Scripts.Game.Constant
{
    internal class PropertiesType
    {
        /// <summary>
        /// Returns the key's decimal digits, not a looked-up name: 308 gives "308" and -5 gives
        /// "-5".
        /// </summary>
        public static string GetNameByKey(int key)
        {
            var text = string.Empty;

            text = key.ToString();

            return text;
        }

        /// <summary>
        /// Unlisted keys, and 309 and 313 to 315, fall through and return an empty string. 316 and
        /// 318 share "seal_shang", and 317 and 319 share "seal_mian".
        /// </summary>
        public static string GetBuffTypeStr(int key)
        {
            var result = string.Empty;

            switch (key)
            {
                case 308:
                {
                    result = "seal_bao";
                    break;
                }
                case 309:
                    break;
                case 310:
                {
                    result = "seal_kang";
                    break;
                }
                case 311:
                {
                    result = "seal_ming";
                    break;
                }
                case 312:
                {
                    result = "seal_shan";
                    break;
                }
                case 313:
                    break;
                case 314:
                    break;
                case 315:
                    break;
                case 316:
                case 318:
                {
                    result = "seal_shang";
                    break;
                }
                case 317:
                case 319:
                {
                    result = "seal_mian";
                    break;
                }
                case 301:
                {
                    result = "seal_xue";
                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// For keys 308 to 314, 318 and 319, the value is read as a fraction and isPercent is
        /// ignored: 0.125 becomes "+12.5%" with one decimal. isSymbol only chooses whether the "+"
        /// prefix appears.
        /// </summary>
        public static string GetAttrValue(int key, bool isPercent, double value, bool isSymbol = true)
        {
            var symbol = isSymbol ? "+" : string.Empty;
            switch (key)
            {
                case 308:
                {
                    return string.Format(symbol + "{0}%", (value * 100).ToString("0.0"));
                }
                case 309:
                {
                    return string.Format(symbol + "{0}%", (value * 100).ToString("0.0"));
                }
                case 310:
                {
                    return string.Format(symbol + "{0}%", (value * 100).ToString("0.0"));
                }
                case 311:
                {
                    return string.Format(symbol + "{0}%", (value * 100).ToString("0.0"));
                }
                case 312:
                {
                    return string.Format(symbol + "{0}%", (value * 100).ToString("0.0"));
                }
                case 313:
                {
                    return string.Format(symbol + "{0}%", (value * 100).ToString("0.0"));
                }
                case 314:
                {
                    return string.Format(symbol + "{0}%", (value * 100).ToString("0.0"));
                }
                case 318:
                {
                    return string.Format(symbol + "{0}%", (value * 100).ToString("0.0"));
                }
                case 319:
                {
                    return string.Format(symbol + "{0}%", (value * 100).ToString("0.0"));
                }
                // 315 and 317 are listed, but they run the same code as default, as does any other
                // key such as 316 or 302.
                case 315:
                case 317:
                default:
                {
                    if (isPercent)
                    {
                        // In percent mode the value is divided by 100, so 1250 gives "+12.5%".
                        return string.Format(symbol + "{0}%", (value / 100).ToString("0.0"));
                    }

                    // Otherwise the cast truncates toward zero, so 12.9 gives "+12" and -3.7 gives
                    // "+-3" when the symbol is on.
                    return string.Format(symbol + "{0}", (int) (value));
                }
            }
        }

        /// <summary>
        /// The key is not used. The value is printed with its default ToString, without scaling,
        /// between "+" and "%", so 5 gives "+5%" and 0.5 gives "+0.5%".
        /// </summary>
        public static string GetBuffAttrValue(int key, double value)
        {
            switch (key)
            {
                default:
                {
                    return string.Format("+{0}%", value.ToString());
                }
            }
        }

        /// <summary>
        /// A negative value switches on percent mode and drops the sign. For key 302, -1500 gives
        /// "+15.0%", while 1500 gives "+1500". For keys 308 to 314, 318 and 319 only the sign
        /// changes, because they always format as a fraction.
        /// </summary>
        public static string GetAttrValue(int key, double value, bool isSymbol = true)
        {
            if (value < 0)
            {
                value *= -1;
                return GetAttrValue(key, true, value, isSymbol);
            }

            return GetAttrValue(key, false, value, isSymbol);
        }

        /// <summary>
        /// '+' is checked before '%', so "302+%" is handled by the '+' branch. Only the text before
        /// the first separator is parsed. A non-numeric or empty prefix, as in "+5", makes
        /// int.Parse throw FormatException, and a null amendKey throws from IndexOf.
        /// </summary>
        public static string GetNameByAmendKey(string amendKey)
        {
            var text = string.Empty;
            if (amendKey.IndexOf('+') != -1)
            {
                var keys = amendKey.Split('+');
                text = GetNameByKey(int.Parse(keys[0]));
            }
            else if (amendKey.IndexOf('%') != -1)
            {
                var keys = amendKey.Split('%');
                text = GetNameByKey(int.Parse(keys[0]));
            }
            else
            {
                text = GetNameByKey(int.Parse(amendKey));
            }
            return text;
        }

        /// <summary>
        /// Uses the same parsing as GetNameByAmendKey but returns the integer: "302%" and "302+"
        /// both give 302.
        /// </summary>
        public static int GetKeyByAmendKey(string amendKey)
        {
            var key = 0;
            if (amendKey.IndexOf('+') != -1)
            {
                var keys = amendKey.Split('+');
                key = int.Parse(keys[0]);
            }
            else if (amendKey.IndexOf('%') != -1)
            {
                var keys = amendKey.Split('%');
                key = int.Parse(keys[0]);
            }
            else
            {
                key = int.Parse(amendKey);
            }
            return key;
        }

        /// <summary>
        /// '+' or no separator formats with isPercent false, and '%' with isPercent true. With
        /// 1500, "302+" gives "+1500" and "302%" gives "+15.0%", while "308+" with 0.1 gives
        /// "+10.0%" whatever the separator.
        /// </summary>
        public static string GetValueByAmendKey(string amendKey, double amendValue)
        {
            var text = string.Empty;
            var key = 0;
            if (amendKey.IndexOf('+') != -1)
            {
                var keys = amendKey.Split('+');
                key = int.Parse(keys[0]);
                text = GetAttrValue(key, false, amendValue);
            }
            else if (amendKey.IndexOf('%') != -1)
            {
                var keys = amendKey.Split('%');
                key = int.Parse(keys[0]);
                text = GetAttrValue(key, true, amendValue);
            }
            else
            {
                key = int.Parse(amendKey);
                text = GetAttrValue(key, false, amendValue);
            }

            return text;
        }

        /// <summary>
        /// Joins the key's digits to its formatted value with nothing between them, so "302+" with
        /// 50 gives "302+50" and "302%" with 1500 gives "302+15.0%".
        /// </summary>
        public static string GetContentByAmendKey(string amendKey, double amendValue)
        {
            var text = string.Empty;
            var key = 0;
            if (amendKey.IndexOf('+') != -1)
            {
                var keys = amendKey.Split('+');
                key = int.Parse(keys[0]);
                text = GetNameByKey(key) + GetAttrValue(key, false, amendValue);
            }
            else if (amendKey.IndexOf('%') != -1)
            {
                var keys = amendKey.Split('%');
                key = int.Parse(keys[0]);
                text = GetNameByKey(key) + GetAttrValue(key, true, amendValue);
            }
            else
            {
                key = int.Parse(amendKey);
                text = GetNameByKey(key) + GetAttrValue(key, false, amendValue);
            }

            return text;
        }
    }
}
