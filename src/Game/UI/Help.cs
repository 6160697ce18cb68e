/*
 * Loads the built-in help config when the singleton is built, storing each model under its numeric
 * type, and GetHelpModel looks entries up by casting a HelpType to int. InitParse expects
 * {"help":{"models":[...]}}, where each model has type, systemName, title and a childs array whose
 * objects hold childTitle, childDesc and other. A missing key throws KeyNotFoundException.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Core.Utils.Text;
using Assets.Scripts.Core.Load;
using Assets.Scripts.Core.Base;

namespace Assets.Scripts.Game.UI
{
    class Help
    {
        Dictionary<int, HelpModel> helpDict;

        /// <summary>
        /// 单例的实现
        /// </summary>
        public static Help Singleton
        {
            get
            {
                return SingletonProvider<Help>.Instance;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public Help()
        {
            InitParse(AssetsManager.Instance.LoadLang(ResourcePath.BUILDIN_CONFIG_PATH + "help").text);
        }

        public void InitParse(string jsonvalue)
        {
            Dictionary<string, object> jsonDict = (Dictionary<string, object>)Json.Deserialize(jsonvalue);
            // Each call starts a fresh dictionary, so a second InitParse drops everything from the
            // first.
            helpDict = new Dictionary<int, HelpModel>();

            Dictionary<string, object> helpJson = (Dictionary<string, object>)jsonDict["help"];
            List<object> jsonModels = helpJson["models"] as List<object>;
            foreach (var jsonModel in jsonModels)
            {
                Dictionary<string, object> model = jsonModel as Dictionary<string, object>;
                HelpModel helpModel = new HelpModel();
                helpModel.type = model["type"].ToString();

                // Models with an empty type are skipped before their other fields are read.
                if (string.IsNullOrEmpty(helpModel.type))
                {
                    continue;
                }
                helpModel.systemName = model["systemName"].ToString();
                helpModel.title = model["title"].ToString();

                List<object> childs = model["childs"] as List<object>;
                foreach (var item in childs)
                {
                    Dictionary<string, object> child = item as Dictionary<string, object>;
                    ChildModel childModel = new ChildModel();
                    childModel.childTitle = child["childTitle"].ToString();
                    childModel.childDesc = child["childDesc"].ToString();
                    childModel.other = child["other"].ToString();

                    helpModel.childs.Add(childModel);
                }
                // type must be integer text: "3" is stored under key 3. Non-numeric text makes
                // int.Parse throw, and a repeated type makes Add throw.
                this.helpDict.Add(int.Parse(helpModel.type), helpModel);
            }
        }

        public HelpModel GetHelpModel(HelpType helpType)
        {
            int type = (int)helpType;
            // An unknown type, or a dictionary that was never built, gives null rather than an
            // exception.
            if (helpDict != null && helpDict.ContainsKey(type))
            {
                return helpDict[type];
            }
            return null;
        }
    }

    class HelpModel
    {
        public string type;
        public string systemName;
        public string title;
        public List<ChildModel> childs = new List<ChildModel>();
    }

    class ChildModel
    {
        public string childTitle;
        public string childDesc;
        public string other;
    }
}
