/*
 * Holds every localized string in one dictionary keyed "<module number>_<key>". InitParse fills it
 * from JSON nested as outer section, module name, item key, then an item object with a "-text"
 * field. GetValue builds the same key from a MoudleName and a key and formats the text with any
 * arguments. It falls back to the key itself when nothing is found or nothing has been loaded.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Core.Utils.Text;
using System.Text;
using System;
using Assets.Scripts.Core.Base;

namespace Assets.Scripts.Game.UI
{
    public class Lang
    {
        public Dictionary<string, string> value = new Dictionary<string, string>();

        /// <summary>
        /// 单例的实现
        /// </summary>
        public static Lang Instance
        {
            get
            {
                return SingletonProvider<Lang>.Instance;
            }
        }

        /// <summary>
        /// 获取信息值
        /// </summary>
        /// <param name="MoudleName">模块名称</param>
        /// <param name="key">键</param>
        /// <returns>信息值,若找不到文本,返回key</returns>
        public static string GetValue(MoudleName MoudleName, string key, params object[] param)
        {
            return Instance.GetValueText(MoudleName, key, param);
        }

        /// <summary>
        /// 获取值
        /// </summary>
        /// <param name="MoudleName"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private string GetValueText(MoudleName MoudleName, string key, params object[] param)
        {
            // An empty dictionary means InitParse has not run or found nothing; the key is
            // returned as is, unformatted.
            if (value.Count == 0)
            {
                Debug.LogWarning("Lang has not ready ! pls use it after AppInit");
                return key;
            }
            string resultStr = string.Empty;
            // For example, a MoudleName whose value is 2 and the key "ok" look up "2_ok", matching
            // what InitParse built from a menu named after that member.
            StringBuilder strBuilder = new StringBuilder(((int)MoudleName).ToString());
            strBuilder.Append('_');
            strBuilder.Append(key);
            if (value.ContainsKey(strBuilder.ToString()))
            {
                resultStr = value[strBuilder.ToString()];
                if (param != null && param.Length > 0)
                {
                    // Formatting only runs when arguments are given, so stored text containing
                    // braces is otherwise returned untouched. With arguments, a placeholder such
                    // as {1} that has no matching argument makes string.Format throw.
                    resultStr = string.Format(resultStr, param);
                }
                return resultStr;
            }
            return key;
        }

        /// <summary>
        /// 提取语言包json里面的键与值
        /// </summary>
        /// <param name="jsonvalue">内容</param>
        public Lang InitParse(string jsonvalue)
        {
            if (jsonvalue != null)
            {
                Dictionary<string, object> jsonDict = (Dictionary<string, object>)Json.Deserialize(jsonvalue);
                string key = string.Empty;
                // The outer keys are not used. Only the menu names, which Enum.Parse must match to
                // a MoudleName member, and the item keys form the lookup key.
                foreach (var module in jsonDict)
                {
                    foreach (var menu in (Dictionary<string, object>)module.Value)
                    {
                        foreach (var items in (Dictionary<string, object>)menu.Value)
                        {
                            try
                            {
                                key = ((int)Enum.Parse(typeof(MoudleName), menu.Key)) + "_" + items.Key;
                            }
                            catch
                            {
                                Debug.LogError(key + ":" + menu.Key + ":" + items.Key);
                            }

                            // The first text stored for a key wins, so calling InitParse again
                            // with another file adds new keys without overwriting existing ones.
                            if (!value.ContainsKey(key))
                            {
                                try
                                {
                                    // An item that is not an object is caught and logged; an
                                    // object without "-text" is skipped with no log.
                                    Dictionary<string, object> itemsDic = (Dictionary<string, object>)items.Value;

                                    if (itemsDic.ContainsKey("-text"))
                                    {
                                        value.Add(key, itemsDic["-text"].ToString());
                                    }
                                }
                                catch (Exception)
                                {
                                    Debug.Log("Not found : " + key + "skiped");
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                Debug.Log("Not found :Lang ");
            }
            // Returns the same instance so the call can be chained.
            return this;
        }
    }
}
