/*
 * Manages a pet model under a container object on the home screen, loading a prefab for each pet
 * id and state family and playing a looping animation on it. SetPetDataInfo is the central entry:
 * it reloads the prefab only when the id changes or the state crosses between sleeping and awake,
 * and otherwise just swaps the animation. Clicks on the container open the pet window. Show
 * toggles the container, while Clear destroys only the loaded model. currentPetId and currentState
 * record the last request and are updated at the end of each SetPetDataInfo call.
 */
using Assets.Scripts.Core.Load;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Core.World.RenderUI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Template;
using Assets.Scripts.Game.Widget;
using System;
using UnityEngine;
using Assets.Scripts.Core.World;

namespace Assets.Scripts.Game.Moudles.Home
{
    class PetItem : UIWindow
    {
        Animation petAnim;
        /// <summary>
        /// When false, clicks on the container are ignored.
        /// </summary>
        public bool canClick;
        public int currentPetId;
        public int currentState;
        public string petBtnNmae = string.Empty;
        /// <summary>
        /// Container that the model is parented to. ViewRoot is the instantiated model itself and
        /// is replaced on each reload.
        /// </summary>
        public GameObject parent;

        public PetItem(GameObject parent,bool click = false)
        {
            canClick = click;
            this.parent = parent;
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            petAnim = ViewRoot.GetComponent<Animation>();

            UIView.AddMouseClickEvent(parent, OnPetClick);
            if (!string.IsNullOrEmpty(petBtnNmae))
            {
                UIMenuManager.Singleton.AddUI(petBtnNmae, new UIPointData(ViewRoot.gameObject, OnPetClick));
            }
        }

        public void SetPetDataInfo(int petId,int state)
        {
            bool isChanged = false;
            // A missing model or a different id forces a reload. For the same id, CheckOneModel
            // keeps the model when the old and new states share a prefab. Normal to Happy keeps it
            // and only changes the animation, while Normal to Sleep reloads.
            if (ViewRoot == null || petId != currentPetId)
            {
                isChanged = true;
            }
            else if (petId == currentPetId && !CheckOneModel(state,currentState))
            {
                isChanged = true;
            }

            // create object
            if (isChanged)
            {
                // The old model is destroyed before the asynchronous load, so it never shows with
                // the wrong prefab.
                UnityEngine.Object.Destroy(ViewRoot);
                ViewRoot = null;

                string path = GetPetPathByIdAndStatus(petId, state);
                AssetsManager.Instance.LoadPetModelPrefab(path, (obj) =>
                {
                    if (obj != null)
                    {
                        // Destroys any model present when the load completes, so overlapping loads
                        // leave only one instance.
                        if (ViewRoot != null)
                        {
                            UnityEngine.Object.Destroy(ViewRoot);
                        }
                        ViewRoot = GameObject.Instantiate(obj) as GameObject;
                        petAnim = ViewRoot.GetComponent<Animation>();
                        ViewRoot.transform.parent = parent.transform;
                        ViewRoot.transform.localScale = Vector3.one;
                        // The sleeping model sits 160 units lower in the container.
                        if (state == (int)PetState.Sleep)
                        {
                            ViewRoot.transform.localPosition = new Vector3(0, -160, 0);
                        }
                        else
                        {
                            ViewRoot.transform.localPosition = Vector3.zero;
                        }
                        MoveManager.Singleton.PlayAnimation(ViewRoot, GetAnimNameByIdAndStatus(petId, state), false, null, WrapMode.Loop, true);
                    }
                });
            }

            if (ViewRoot != null)
            {
                string anim = GetAnimNameByIdAndStatus(petId, state);
                if (petId != currentPetId || state != currentState)
                {
                    // petAnim is refreshed whenever ViewRoot is replaced, so this plays on the
                    // current model.
                    MoveManager.Singleton.PlayAnimation(petAnim.gameObject, anim, false, null, WrapMode.Loop, true);
                }
            }

            // Updated only after the comparisons above, which need the previous id and state.
            currentPetId = petId;
            currentState = state;
        }

        private string GetPetPathByIdAndStatus(int petId, int petstatus)
        {
            string tempPath = string.Empty;
            if (petId == 1)
            {
                // Only pet id 1 has models: the sleep state uses the sleep prefab and every other
                // state uses the awake prefab. Other ids give an empty path.
                tempPath = petstatus != (int)PetState.Sleep ? "panda/pandaObj" : "pandasleep/pandersleep";
            }

            return tempPath;
        }

        /// <summary>
        /// Returns true when both states use the same prefab: both are Sleep, or the current state
        /// is Normal or Happy and the new state is anything but Sleep. Any other current state
        /// returns false, which forces a reload.
        /// </summary>
        private bool CheckOneModel(int lastState,int currentState)
        {
            switch ((PetState)currentState)
            {
                case PetState.Sleep:
                    if (lastState == (int)PetState.Sleep)
                    {
                        return true;
                    }
                    break;
                case PetState.Normal:
                case PetState.Happy:
                    if (lastState != (int)PetState.Sleep)
                    {
                        return true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Ids other than 1, or states outside 0 to 2, give an empty name.
        /// </summary>
        private string GetAnimNameByIdAndStatus(int petId, int petstatus)
        {
            string tempPath = string.Empty;
            if (petId == 1)
            {
                switch (petstatus)
                {
                    case 0:
                        tempPath = "pandersleep";
                        break;
                    case 1:
                        tempPath = "panda_wait";
                        break;
                    case 2:
                        tempPath = "panda_happy";
                        break;
                }
            }

            return tempPath;
        }
        

        /// <summary>
        /// Plays the happy clip once and holds its last frame. Its completion callback then starts
        /// the loop for the given state.
        /// </summary>
        public void SetPetAfterEat(int petId, int state)
        {
            SetPetDataInfo(petId,state);

            MoveManager.Singleton.PlayAnimation(petAnim.gameObject, "panda_happy", false, () =>
            {
                string anim = GetAnimNameByIdAndStatus(petId, state);
                MoveManager.Singleton.PlayAnimation(petAnim.gameObject, anim, false, null, WrapMode.Loop, true);
            }, WrapMode.ClampForever,true);
        }


        public void SetPetAferTimeOut(int petId, int state)
        {
            SetPetDataInfo(petId, state);
        }

        private void OnPetClick(object sender, EventArgs e)
        {
            if (canClick)
            {
                WindowManager.ToggleView((int)WindowEnum.WindowPet);
            }
        }

        public void Show(bool isShow)
        {
            IsActive = isShow;
            parent.gameObject.SetActive(isShow);
        }

        /// <summary>
        /// Destroys only the model; the container and its click handler stay.
        /// </summary>
        public override void Clear()
        {
            if (ViewRoot != null)
            {
                UnityEngine.Object.Destroy(ViewRoot);
                ViewRoot = null;
            }
        }
    }
}
