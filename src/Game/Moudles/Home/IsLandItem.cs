/*
 * Shows one island as a stack of layered images (land, scenery, building, decoration, traffic,
 * person, flag), keyed by building type 0–6, plus anchor transforms for types 1–5.
 * OnInitComponents finds the layers, places the root and caches each layer's texture size. SetData
 * loads the prefab named after the island id, then paints the land, the flag and each building
 * through UpdateBuildState, which single-building updates reuse. When isChangeParent is set,
 * ChangeDepth splits the textures into depth-ordered panels after loading, and construction smoke
 * effects are tracked per building type.
 */
using System;
using System.Collections.Generic;
using Assets.Scripts.Core.Load;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.RenderUI;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.Widget;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Assets.Scripts.Game.Moudles.Home
{
    class IsLandItem : UIView
    {


        private Image landImage;
        private Image flagImage;
        /// <summary>
        /// Layer images by building type: key 0 is the land image and key 6 the flag, so a type
        /// outside 0–6 has no layer.
        /// </summary>
        private Dictionary<int,Image> buildDic;

        private MIsland IsLandData;

        private Transform parent;
        private Vector3 position;
        private Vector3 scale;

        /// <summary>
        /// Anchor transforms for types 1–5, returned by GetTransform; ChangeDepth moves them under
        /// their own panel.
        /// </summary>
        private Dictionary<int,Transform> buildPosDic;

        /// <summary>
        /// Texture width and height of each layer as first found, used to reset a layer's size
        /// before it is redrawn.
        /// </summary>
        private Dictionary<int,Vector3> originalScale;

        /// <summary>
        /// Set by each SetData call; it enables depth splitting after load and smoke effects for
        /// buildings under construction.
        /// </summary>
        private bool isChangeParent;


        /// <summary>
        /// Holds at most one construction smoke effect per building type; an entry is cleared and
        /// removed before that type is redrawn.
        /// </summary>
        private Dictionary<int,UIEffect> yanEffects=new Dictionary<int, UIEffect>();
        public IsLandItem(Transform parent,Vector3 position,Vector3 scale)
        {
            this.parent = parent;
            this.position = position;
            this.scale = scale;
        }
        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            landImage = FindChildComponent<Image>("Image0_Land");

            buildDic = new Dictionary<int, Image>()
            {
                {0,FindChildComponent<Image>("Image0_Land")},
                {1,FindChildComponent<Image>("Image1_Scenery")},
                {2,FindChildComponent<Image>("Image2_Building")},
                {3,FindChildComponent<Image>("Image3_Decorate")},
                {4,FindChildComponent<Image>("Image4_Traffic")},
                {5,FindChildComponent<Image>("Image5_Person")},
                {6,FindChildComponent<Image>("Image6_Flag")}
            };
            flagImage = FindChildComponent<Image>("Image6_Flag");

            // The placement given to the constructor is applied here, then the root is handed to
            // MoveManager's island tween.
            SetParent(parent);
            ViewRoot.transform.localPosition = position;
            ViewRoot.transform.localScale = scale;

            MoveManager.Singleton.AddIslandTween(ViewRoot);

            buildPosDic = new Dictionary<int, Transform>()
            {
                {1,FindChild("Pos1").transform},
                {2,FindChild("Pos2").transform},
                {3,FindChild("Pos3").transform},
                {4,FindChild("Pos4").transform},
                {5,FindChild("Pos5").transform}
            };

            //先缓存原尺寸，防止特效播放丢失
            originalScale = new Dictionary<int, Vector3>();
            foreach (var key in buildDic.Keys)
            {
                var tex= buildDic[key].Texture;
                originalScale.Add(key,new Vector3(tex.width,tex.height));
            }
        }

        /// <summary>
        /// Gives each UITexture under the root its own UIPanel in ascending texture depth, stepping
        /// the panel depth by 3 each time, then puts the Pos anchors in one last panel above them.
        /// For input 10 with three textures, the panels get 13, 16 and 19, the anchor panel gets
        /// 22, and 22 is returned so a caller can stack further content above.
        /// </summary>
        public int ChangeDepth(int depth)
        {
            var utextures = ViewRoot.GetComponentsInChildren<UITexture>(true);
            // Sorting first makes sibling order and panel depth follow the textures' own depth, so
            // the original draw order survives the split.
            Array.Sort(utextures,(left,right)=> left.depth.CompareTo(right.depth));
            int count = 0;
            foreach (var texture in utextures)
            {
                var go = new GameObject("build" + count, typeof(UIPanel));
                var panel = go.GetComponent<UIPanel>();
                depth = depth+ 3;
                LayerManager.Instance.SetPanelDepth(panel, depth);
                go.transform.parent = ViewRoot.transform;
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                go.layer = ViewRoot.layer;
                go.transform.SetSiblingIndex(count);
                texture.transform.parent = go.transform;
                texture.transform.localScale = Vector3.one;
                count++;
            }

            var posGo = new GameObject("posPanel" + count);
           depth = depth + 3;
           var posPanel = posGo.AddComponent<UIPanel>();
           LayerManager.Instance.SetPanelDepth(posPanel, depth);
           posGo.transform.parent = ViewRoot.transform;
           posGo.transform.localPosition = Vector3.zero;
           posGo.transform.localScale = Vector3.one;
           posGo.layer = ViewRoot.layer;
           posGo.transform.SetSiblingIndex(count);
           // Anchors go under the last, highest panel, so anything attached to them draws above
           // every building layer.
           foreach (var key in buildPosDic.Keys)
           {
               buildPosDic[key].parent = posGo.transform;
           }
            return depth;
        }


        /// <summary>
        /// A flag of -1 hides the flag image. The load callback creates the new root and, when
        /// isChangeParent is true, runs ChangeDepth with the parent render queue.
        /// </summary>
        public void SetData(MIsland theLandData,int flag=1,bool isChangeParent=false)
        {
            var islandId = theLandData.id;
            this.isChangeParent = isChangeParent;
            // A different island id means the current model is destroyed before its replacement is
            // requested.
            if (IsLandData != null && IsLandData.id != theLandData.id)
            {
                Object.Destroy(ViewRoot);
                ViewRoot = null;
                AssetsManager.Instance.LoadIsLandPrefab(string.Format("IsLandItem{0}", islandId), (obj) =>
                {
                    if (obj != null)
                    {
                        ViewRoot = UnityEngine.Object.Instantiate(obj);
                        IsLandData = theLandData;
                        if (isChangeParent)
                        {
                            ChangeDepth(ParnetRenderQueue);
                        }
                    }
                });
            }
            else if (ViewRoot == null)
            {
                AssetsManager.Instance.LoadIsLandPrefab(string.Format("IsLandItem{0}", islandId), (obj) =>
                {
                    if (obj != null)
                    {
                        ViewRoot = UnityEngine.Object.Instantiate(obj);
                        if (isChangeParent)
                        {
                            ChangeDepth(ParnetRenderQueue);
                        }
                    }
                });
            }

            // If the root is still null at this point, no images are applied in this call.
            if (ViewRoot == null)
            {
                return;
            }
            IsLandData = theLandData;
            landImage.Source = ResourcePath.GetPlanetMainLandIamge(islandId.ToString());


            flagImage.gameObject.SetActive(flag != -1);
            flagImage.Source = ResourcePath.GetFlagImage(flag.ToString());

            if (IsLandData.buildings == null || IsLandData.buildings.Count == 0)
            {
                return;
            }


            foreach (var building in IsLandData.buildings)
            {
                UpdateBuildState(islandId, building);
            }




        }

        public void UpdateFlag(string flagId)
        {
            flagImage.Source = ResourcePath.GetFlagImage(flagId);
        }
        /// <summary>
        /// Redraws one building layer from its state. State 0 shows the level image, or nothing at
        /// level 0. State 1 shows the construction image and, when isChangeParent is set and the
        /// type is not 5, attaches a smoke effect. State 2 shows nothing for type 4 and the
        /// demolished image for other types. For example, type 2 in state 1 at level 3 loads the
        /// level-3, state-1 image for type 2 and stores smoke under key 2.
        /// </summary>
        private void UpdateBuildState(int islandId, MBuilding building)
        {
            var image = buildDic[building.type];
            if (image == null)
            {
                return;
            }
            UIEffect yanEffect = null;
            if (yanEffects.ContainsKey(building.type))
            {
                yanEffect= yanEffects[building.type];
                if (yanEffect != null)
                {
                    yanEffect.Clear();
                    yanEffects.Remove(building.type);
                }
            }

            // Size is reset from the cached original and anchored at the bottom, so earlier size
            // changes on this layer do not carry into the new image.
            image.Texture.width = (int)originalScale[building.type].x;
            image.Texture.height = (int)originalScale[building.type].y;
            image.Texture.pivot = UIWidget.Pivot.Bottom;

            if (building.state == 0)
            {
                if (building.level == 0)
                {
                    image.Source = null;
                }
                else
                {
                    image.Source =
                        IsLandManager.Singleton.GetBuildImage(IsLandData.id, building.type,
                            building.level, building.state);
                }
            }
            //施工状态
            else if (building.state == 1)
            {
                image.Source =
                    IsLandManager.Singleton.GetBuildImage(IsLandData.id, building.type,
                        building.level, building.state);
                if (isChangeParent&&building.type!=5)
                {
                    yanEffect = new UIEffect(image.transform);
                    yanEffect.Load("eff_009_gongji_storage", (obj) =>
                    {
                        var template = IsLandManager.Singleton.GetTemplate(islandId,building.type,building.level);
                        if (template!=null)
                        {
                            // The smoke is offset by the template's effect position for this
                            // island, type and level.
                            obj.transform.localPosition= new Vector3(template.effectX, template.effectY);
                        }
                    });
                    // The effect is queued one below the parent render queue.
                    yanEffect.SetShaderRenderQueue(yanEffect.ParnetRenderQueue-1,false);
                    yanEffects.Add(building.type,yanEffect);
                }
            }
            //已拆除
            else if (building.state == 2)
            {

                if (building.type == 4)
                {
                    image.Source = null;
                }
                else
                {
                    image.Source =
                        IsLandManager.Singleton.GetBuildImage(IsLandData.id, building.type,
                            1,1);
                    image.Source= ResourcePath.GetDesDesDroyImage();
                    image.Snap();
                }

              
            }
        }



        /// <summary>
        /// Returns the layer's current texture height, or 0 for a type with no layer.
        /// </summary>
        public float GetBuildingHeight(int buildtype)
        {
            if (buildDic.ContainsKey(buildtype))
            {
                return buildDic[buildtype].Texture.height;
            }
            return 0;
        }

        /// <summary>
        /// Clears only the image source; size, effects and island data are left unchanged.
        /// </summary>
        public void HideBuilding(MBuilding _buildInfo)
        {
            if (!buildDic.ContainsKey(_buildInfo.type))
            {
                return;
            }

            buildDic[_buildInfo.type].Source = null;

        }



        /// <summary>
        /// Redraws one building, then plays Build_Scale on its layer; types with no layer are
        /// ignored.
        /// </summary>
        public void UpdateBuilding(int islandId,MBuilding _buildInfo)
        {
            if (!buildDic.ContainsKey(_buildInfo.type))
            {
                return;
            }
            UpdateBuildState(islandId,_buildInfo);
            MoveManager.Singleton.PlayAnimation(buildDic[_buildInfo.type].gameObject, "Build_Scale", false);

        }

        /// <summary>
        /// Falls back to the island root when the type has no layer.
        /// </summary>
        public Transform GetBuidingPosition(int buildtype)
        {
            if (buildDic.ContainsKey(buildtype))
            {
                return buildDic[buildtype].transform;
            }
            return ViewRoot.transform;
        }

        /// <summary>
        /// Finds a world point for a building by briefly offsetting its layer, reading the world
        /// position and then restoring the local position. The offset is the template's effect
        /// position for the building's level, or half the texture height upward, so a texture 200
        /// high is offset by 100. Returns Vector3.one when the type has no layer.
        /// </summary>
        public Vector3 GetBuildAttackPosition(int buildtype)
        {
            var pos=Vector3.one;
            if (buildDic.ContainsKey(buildtype))
            {

                int level = 1;
                // The last matching building's level is used, or level 1 when none matches.
                foreach (var mBuilding in IsLandData.buildings)
                {
                    if (mBuilding.type == buildtype)
                    {
                        level = mBuilding.level;
                    }
                }

                var template = IsLandManager.Singleton.GetTemplate(IsLandData.id, buildtype, level);
                var localPosition = buildDic[buildtype].transform.localPosition;

                if (template!=null)
                {
                    buildDic[buildtype].transform.localPosition +=new Vector3(template.effectX ,template.effectY );
                }
                else
                {
                    buildDic[buildtype].transform.localPosition +=new Vector3(0,buildDic[buildtype].Texture.height*0.5f );
                }

                pos = buildDic[buildtype].transform.position;
                buildDic[buildtype].transform.localPosition = localPosition;
            }
            return pos;
        }




        /// <summary>
        /// Returns the anchor transform for types 1–5, otherwise the island root.
        /// </summary>
        public Transform GetTransform(int buildtype)
        {
            if (buildPosDic.ContainsKey(buildtype))
            {
                return buildPosDic[buildtype];
            }
            return ViewRoot.transform;
        }


        /// <summary>
        /// Sets and shows the flag as SetData does, then plays Island_flag and passes callBack on
        /// to MoveManager.
        /// </summary>
        public void PlayFlagAnimation(int flag, Action callBack =null)
        {
            flagImage.gameObject.SetActive(flag != -1);
            flagImage.Source = ResourcePath.GetFlagImage(flag.ToString());

            MoveManager.Singleton.PlayAnimation(flagImage.gameObject, "Island_flag", false,callBack);
        }


        public void ShowFlag(bool show)
        {
            flagImage.gameObject.SetActive(show);
        }

        /// <summary>
        /// Destroys the island model and forgets its data, so the next SetData loads it again.
        /// </summary>
        public override void Clear()
        {
            if (ViewRoot != null)
            {
                Object.Destroy(ViewRoot);
                ViewRoot = null;
            }
            IsLandData = null;
        }
    }



}
