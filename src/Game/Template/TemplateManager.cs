/*
 * Loads protobuf-serialized template tables once and serves them by type. Init calls LoadTemplate
 * for each table type. LoadTemplate fetches a TextAsset through AssetsManager, deserializes its
 * bytes into T with protobuf-net and stores the result in a static dictionary keyed by that type.
 * GetTemplate reads from the dictionary, and Reset empties it and loads every table again.
 */
using Assets.Scripts.Core.Base;
using Assets.Scripts.Core.Load;
using Assets.Scripts.Game.Config;
using System.Collections.Generic;
using System.IO;
using ProtoBuf;
using UnityEngine;

namespace Assets.Scripts.Game.Template
{
    public class TemplateManager : BaseManager
    {
        /// <summary>
        /// Because the dictionary is static, all instances share one cache, and it holds at most
        /// one table per type since LoadTemplate skips types already present.
        /// </summary>
        private static readonly Dictionary<System.Type, IExtensible> dataDic = new Dictionary<System.Type, IExtensible>();
        private bool isInit = false;

        public static TemplateManager Instance
        {
            get { return SingletonProvider<TemplateManager>.Instance; }
        }

        public override void Init()
        {
            // The isInit flag makes repeated Init calls do nothing until Reset clears it.
            if ( isInit )
                return;
            InitTemplate();
            isInit = true;
        }

        private void InitTemplate()
        {

            this.LoadTemplate<Wheel>(Config.ResourcePath.GetTemplatePath("Wheel"));
            this.LoadTemplate<Island>(Config.ResourcePath.GetTemplatePath("Island"));
            this.LoadTemplate<InitRole>(Config.ResourcePath.GetTemplatePath("InitRole"));
            this.LoadTemplate<Problem>(Config.ResourcePath.GetTemplatePath("Problem"));
            this.LoadTemplate<DigMine>(Config.ResourcePath.GetTemplatePath("DigMine"));
            this.LoadTemplate<Mall>(Config.ResourcePath.GetTemplatePath("Mall"));
            this.LoadTemplate<MonthCard>(Config.ResourcePath.GetTemplatePath("MonthCard"));
            this.LoadTemplate<Wanted>(Config.ResourcePath.GetTemplatePath("Wanted"));
            this.LoadTemplate<Pet>(Config.ResourcePath.GetTemplatePath("Pet"));
            this.LoadTemplate<InitFriend>(Config.ResourcePath.GetTemplatePath("InitFriend"));
            this.LoadTemplate<Activity>(Config.ResourcePath.GetTemplatePath("Activity"));
            this.LoadTemplate<LoginBonus>(Config.ResourcePath.GetTemplatePath("LoginBonus"));
            this.LoadTemplate<Newbie>(Config.ResourcePath.GetTemplatePath("Newbie"));
            this.LoadTemplate<Dialogue>(Config.ResourcePath.GetTemplatePath("Dialogue"));
            this.LoadTemplate<Evaluation>(Config.ResourcePath.GetTemplatePath("Evaluation"));
            this.LoadTemplate<DailyTask>(Config.ResourcePath.GetTemplatePath("DailyTask"));
            
        }

        public static T GetTemplate<T>() where T : IExtensible
        {
            IExtensible data;
            System.Type type = typeof(T);
            dataDic.TryGetValue(type, out data);

            // Gives default(T), which is null for a class type, when the type was never loaded or
            // its asset was missing.
            return data is T ? (T)data : default(T);
        }

        public override void Update()
        {

        }

        public override void Reset()
        {
            isInit = false;
            dataDic.Clear();
            // Clearing comes before Init because LoadTemplate skips types already in the
            // dictionary, so without it no table would reload.
            Init();
        }

        public override void Destroy()
        {

        }

        private void LoadTemplate<T>(string path) where T : IExtensible
        {
            System.Type type = typeof(T);
            if ( !dataDic.ContainsKey(type) )
            {
                TextAsset jsonBytes = AssetsManager.Instance.LoadTemplate(path);
                // A missing asset leaves the type out of the dictionary, so GetTemplate later
                // returns default for it.
                if ( jsonBytes == null )
                {
                    return;
                }

                // The asset's raw bytes are read as one protobuf message and deserialized into a
                // single T.
                MemoryStream ms = new MemoryStream(jsonBytes.bytes);
                var data = Serializer.Deserialize<T>(ms);
                ms.Close();
                dataDic.Add(type, data);
            }
        }
    }
}
