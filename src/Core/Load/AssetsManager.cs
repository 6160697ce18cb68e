using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Base;
using UnityEngine;

namespace Assets.Scripts.Core.Load
{
    /// <summary>
    /// Loads the game's assets by path: from a loaded asset package that holds the path, else from
    /// the app's resources (Resources.Load).
    /// </summary>
    public class AssetsManager : BaseManager
    {
        /// <summary>Package of sounds (loaded only with the extension packages).</summary>
        public const string ASSETS_AUDIO = "Packages/audio.assetbundle";

        /// <summary>Package of data: language, help and template tables.</summary>
        public const string ASSETS_DATA = "Packages/data.assetbundle";

        /// <summary>Package of icons.</summary>
        public const string ASSETS_ICON = "Packages/icon.assetbundle";

        private readonly Dictionary<string, AssetBundle> packages = new Dictionary<string, AssetBundle>();

        public static AssetsManager Instance
        {
            get { return SingletonProvider<AssetsManager>.Instance; }
        }

        /// <summary>
        /// Registers a loaded package under its load path; a package already there is replaced.
        /// </summary>
        public void AddPackage(string path, AssetBundle bundle)
        {
            if (string.IsNullOrEmpty(path) || bundle == null)
            {
                return;
            }
            packages[path] = bundle;
        }

        /// <summary>
        /// A language table (e.g. Data/Configs/lang); null when missing.
        /// </summary>
        public TextAsset LoadLang(string path)
        {
            return Load(path) as TextAsset;
        }

        /// <summary>
        /// A template table's bytes (e.g. Data/Templates/...); null when missing.
        /// </summary>
        public TextAsset LoadTemplate(string path)
        {
            return Load(path) as TextAsset;
        }

        /// <summary>
        /// An animation prefab under Animation/ (e.g. "energy/Energy"). With loadNow 1 the call
        /// back comes before this returns; otherwise on a later frame.
        /// </summary>
        public void LoadAnimationPrefab(string name, Action<GameObject> callBack, int loadNow = 0)
        {
            Deliver("Animation/" + name, obj => callBack(obj as GameObject), loadNow);
        }

        /// <summary>
        /// An island prefab under Prefabs/IsLand/ (e.g. "IsLandItem1").
        /// </summary>
        public void LoadIsLandPrefab(string name, Action<GameObject> callBack)
        {
            callBack(Load("Prefabs/IsLand/" + name) as GameObject);
        }

        /// <summary>
        /// A pet model prefab under Prefabs/Pet/ (e.g. "panda/pandaObj").
        /// </summary>
        public void LoadPetModelPrefab(string name, Action<GameObject> callBack)
        {
            callBack(Load("Prefabs/Pet/" + name) as GameObject);
        }

        /// <summary>
        /// A UI atlas by its prefab path (e.g. "Spine/BombAnimation/BombAnimationAtlas"). With
        /// loadNow 1 the call back comes before this returns; otherwise on a later frame.
        /// </summary>
        public void LoadUiAtlas(string path, Action<UIAtlas> callBack, int loadNow = 0)
        {
            Deliver(path, obj =>
            {
                GameObject go = obj as GameObject;
                callBack(go != null ? go.GetComponent<UIAtlas>() : null);
            }, loadNow);
        }

        /// <summary>
        /// The wheel's atlas prefab of a map (Atlas/Wheel/WheelAtlas{mapId}).
        /// </summary>
        public void LoadWheelAtlas(int mapId, Action<GameObject> callBack)
        {
            callBack(Load("Atlas/Wheel/WheelAtlas" + mapId) as GameObject);
        }

        /// <summary>
        /// A model's frame event table under Data/FrameEvent/.
        /// </summary>
        public void LoadFrameEvent(string name, Action<TextAsset> callBack)
        {
            callBack(Load("Data/FrameEvent/" + name) as TextAsset);
        }

        /// <summary>
        /// A model's configuration table under Data/ModelConfig/.
        /// </summary>
        public void LoadModelConfig(string name, Action<TextAsset> callBack)
        {
            callBack(Load("Data/ModelConfig/" + name) as TextAsset);
        }

        /// <summary>
        /// The model scale table (Data/ModelConfig/ModelScale).
        /// </summary>
        public void LoadModelScaleConfig(Action<TextAsset> callBack)
        {
            callBack(Load("Data/ModelConfig/ModelScale") as TextAsset);
        }

        /// <summary>
        /// Loads the asset and hands it over at once (loadNow 1) or on a later frame.
        /// </summary>
        private void Deliver(string path, Action<UnityEngine.Object> callBack, int loadNow)
        {
            if (loadNow == 1)
            {
                callBack(Load(path));
                return;
            }
            GameUtils.DelayExcute(0f, () => callBack(Load(path)));
        }

        private UnityEngine.Object Load(string path)
        {
            foreach (AssetBundle bundle in packages.Values)
            {
                if (bundle.Contains(path))
                {
                    return bundle.LoadAsset(path);
                }
            }
            return Resources.Load(path);
        }
    }
}
