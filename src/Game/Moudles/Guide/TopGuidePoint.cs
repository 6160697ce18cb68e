 /*
  * Top-level window that draws the guide's pointing hand over a target UI element and decides when
  * the pointer step is finished. It is opened with an object array carrying the target, modal
  * flag, message type, guide flag and delay. Showing arms a delay timer; ShowContent then places
  * the hand, picks drag or click animation, sets the pointer state and hooks a global click
  * interceptor or a named notification. Clicks, drags, intercepted clicks or the notification lead
  * to ContinueNextStep, which hides the window and hands control back to GuideManager. OnHide
  * undoes the hooks and timers that showing set up.
  */
 using System;
using System.Linq;
using Assets.Scripts.Core.Manager;
using Assets.Scripts.Core.World;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.UI.Event;
using UnityEngine;  
using Assets.Scripts.Core.World.RenderUI;

namespace Assets.Scripts.Game.Moudles.Guide
{
    public class TopGuidePoint : UIWindow
    {
        /// <summary>
        /// The state combines hasModel (forced, blocking) with messageType (non-zero means a
        /// notification is expected) and decides what an intercepted outside click does.
        /// </summary>
        enum PointState
        {
            force_dontneed = 1,  //强制引导，不需要点击屏幕
            force_need = 2,      //强制引导，需要点击屏幕
            unforce_dontneed = 3,//非强制引导，不需要点击屏幕，  强制引导状态下，与其他非强制引导同时出现，非强制引导失效
            unforce_need = 4,    //非强制引导，需要点击屏幕
        }
        UISprite bgSprite;    
        UIPointData uiInstance;
        UIWidget colliderWidget;
        bool hasModel;
        int messageType;
        bool isGuide;

        GameObject handRoot;
        UISprite handSprite;
        TweenScale clickScale;
        TweenPosition dragPosition;
        UIEffect tailEffect;
        UIEffect clickEffect;

        PointState pointState;
        bool isClickTrigger;//避免一次引导多次点击UI，造成重复调用的情况

        /// <summary>
        /// Set while Wait's block is running; hand clicks and drags are ignored until it clears.
        /// </summary>
        bool isNeedWait = false;

        Timer waiTimer;
        Timer dragTimer;
        Timer showDelayTimer;

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            bgSprite = FindChildComponent<UISprite>("Bg_Block");
            colliderWidget = FindChildComponent<UIWidget>("Sprite_Collider");
            handRoot = FindChild("HandRoot");
            handSprite = FindChildComponent<UISprite>("Sprite_Hand");
            clickScale = FindChildComponent<TweenScale>("Sprite_Hand");
            dragPosition = FindChildComponent<TweenPosition>("Sprite_Hand");
            tailEffect = new UIEffect(FindChild("Effect_Tail").transform);
            clickEffect = new UIEffect(FindChild("Effect_Click").transform);
            UIView.AddMouseClickEvent(colliderWidget.gameObject, OnClickHand);
            UIView.AddMouseDragEvent(colliderWidget.gameObject, OnDragHand);
        }

        /// <summary>
        /// Reapplying data to an already open window runs a full hide and show, so the old
        /// interceptor, subscription and timers are dropped before new ones are set.
        /// </summary>
        protected override void OnData()
        {
            base.OnData();
            if (IsActive)
            {
                OnHide();
                OnShow();
            }
        }

        protected override void OnShow()
        {
            base.OnShow();

            if (Data == null)
            {
                return;
            }
            // Indexes read are 0 target, 2 tip, 3 modal flag, 4 message type, 5 guide flag and 6
            // delay; the casts throw if the array holds other types there.
            object[] args = Data as object[];
            uiInstance = args[0] as UIPointData;
            string tipMsg = (string)args[2];
            hasModel = (bool)args[3];
            messageType = (int)args[4];
            isGuide = (bool)args[5];
            float delay = (float)args[6];

            bgSprite.gameObject.SetActive(true);
            handRoot.gameObject.SetActive(false);
            // Any pending delayed show from an earlier call is destroyed, so two ShowContent calls
            // cannot stack.
            if (showDelayTimer != null)
            {
                DelayManager.Instance.Destroy(showDelayTimer);
            }
            if (delay > 0f)
            {
                showDelayTimer = GameUtils.DelayExcute(delay, ShowContent);
            }
            else
            {
                ShowContent();
            }
 
        }

        void ShowContent()
        {
            handRoot.gameObject.SetActive(true);
            // The blocker and the hand collider both follow hasModel; without them, clicks reach
            // the real UI and the interceptor set up below handles them.
            bgSprite.gameObject.SetActive(hasModel);
            colliderWidget.gameObject.SetActive(hasModel);

            //调用onStart回调
            if (uiInstance.onStart != null)
            {
                uiInstance.onStart();
            }
            handSprite.gameObject.SetActive(true);
            handSprite.enabled = true;
            // In drag mode the hand slides 400 along x at y 45: dragState 1 goes from -200 to 200
            // and -1 from 200 to -200. Any other non-zero value keeps the tween's previous
            // endpoints.
            if (uiInstance.dragState != 0)//表示拖拽模式
            {
                clickScale.enabled = false;
                handSprite.transform.localScale = Vector3.one;
                dragPosition.enabled = true;

                if (uiInstance.dragState == 1)
                {

                    dragPosition.from = new Vector3(-200, 45);
                    dragPosition.to = new Vector3(200, 45);
                }
                else if (uiInstance.dragState == -1)
                {
                    dragPosition.from = new Vector3(200, 45);
                    dragPosition.to = new Vector3(-200, 45);
                }

                dragPosition.tweenFactor = 0;
                dragPosition.PlayForward();

                // A 500 by 500 collider gives the drag gesture room beyond the hand sprite.
                colliderWidget.width = 500;
                colliderWidget.height = 500;

                // Each finished slide hides the hand, puts it back at the start and replays after
                // 2, looping until OnHide clears onFinished and destroys dragTimer.
                dragPosition.SetOnFinished(() =>
                {
                    handSprite.gameObject.SetActive(false);
                    handSprite.transform.localPosition = dragPosition.from;
          
                    //反复拖拽引导
                    dragTimer = GameUtils.DelayExcute(2f, () =>
                    {
                        handSprite.gameObject.SetActive(true);
                        dragPosition.tweenFactor = 0;
                        dragPosition.PlayForward();
                    });
                });

                handSprite.spriteName = "hand1";
         
                tailEffect.Load("eff_005_yindaohuapin_xinshou_storage");
                tailEffect.SetShaderRenderQueue(tailEffect.ParnetRenderQueue - 1);
            }
            else
            {
                // Click mode hides the hand sprite itself and relies on the loaded click effect at
                // the target.
                dragPosition.enabled = false;
                handSprite.transform.localPosition = Vector3.zero;

                    clickScale.enabled = false;
                    handSprite.spriteName = string.Empty;
                    handSprite.enabled = false;
          
                clickEffect.Load("eff_004_yindaoguangquan_xinshou_storage");
                clickEffect.SetShaderRenderQueue(tailEffect.ParnetRenderQueue - 1);
            }

            
            // The hand goes to the target's world position and is then shifted by offset in local
            // space. The same placement is repeated after uiInstance.delay and every frame in
            // Update when isUpdate is set.
            handRoot.transform.position = uiInstance.Position;
            handRoot.transform.localPosition += uiInstance.offset;

            // The null check matters because ContinueNextStep may clear uiInstance before this
            // delayed call runs.
            GameUtils.DelayExcute(uiInstance.delay, () =>
            {
                //再次获取坐标
                if (uiInstance != null)
                {
                    handRoot.transform.position = uiInstance.Position;
                    handRoot.transform.localPosition += uiInstance.offset;
                }
               
            });


            // Example: hasModel true with messageType 0 gives force_dontneed; hasModel false with
            // messageType 2 gives unforce_need.
            if (hasModel && messageType == 0)
            {
                pointState = PointState.force_dontneed;
            }
            else if (hasModel && messageType != 0)
            {
                pointState = PointState.force_need;
            }
            else if (!hasModel && messageType == 0)
            {
                pointState = PointState.unforce_dontneed;
            }
            else if (!hasModel && messageType != 0)
            {
                pointState = PointState.unforce_need;
            }

            isNeedWait = false;

            if (!hasModel)
            {
                // Non-modal pointers watch every click through the interceptor under a fixed key,
                // which OnHide removes by the same key.
                UIEventInterceptor.AddMouseClick("top_guide_point_click", ClickInterceptor, true);
            }

            if (messageType != 0)
            {
                // The notification name joins the prefix with the type, so messageType 3 listens
                // for "Guide_Message3"; OnHide unsubscribes that same name.
                NotificationManager.Instance.Subscribe("Guide_Message" + messageType, ContinueNextStep);
            }
        }

        public override void Update()
        {
            base.Update();

            if (uiInstance != null && uiInstance.isUpdate)
            {
                handRoot.transform.position = uiInstance.Position;
                handRoot.transform.localPosition += uiInstance.offset;
            }
        }

        void ClickInterceptor(GameObject o)
        {
            // An outside click ends an unforced pointer that has no message type; with a message
            // type it only starts the wait block, and forced states do nothing here.
            if (pointState == PointState.unforce_dontneed)
            {
                ContinueNextStep();
            }
            else if (pointState == PointState.unforce_need)
            {
                Wait();
            }
        }

        void Wait()
        {
            // Blocks the screen with the background for 5, keeping further hand clicks out, then
            // restores the background to the hasModel setting.
            isNeedWait = true;
            bgSprite.gameObject.SetActive(true);
            waiTimer = GameUtils.DelayExcute(5f, () =>
            {
                isNeedWait = false;
                bgSprite.gameObject.SetActive(hasModel);
            });
        }

        void OnClickHand(object sender, EventArgs e)
        {
            if (isClickTrigger || isNeedWait)
            {
                return;
            }

            // A hand click only counts in click mode. It forwards to the target's onClick and ends
            // the step at once when no message is expected; otherwise the step waits for the
            // notification.
            if (uiInstance.dragState == 0)//表示是点击
            {
                Wait();
                if (uiInstance.onClick != null)
                {
                    uiInstance.onClick(null, null);
                }
                if (messageType == 0)
                {
                    ContinueNextStep();
                }
            }
        }

        void OnDragHand(object sender, EventArgs e)
        {
            if (isClickTrigger || isNeedWait)
            {
                return;
            }

            // Mirror of the click handler for drag mode, where any drag event on the collider
            // counts.
            if (uiInstance.dragState != 0)//表示是拖拽
            {
                Wait();
                if (uiInstance.onClick != null)
                {
                    uiInstance.onClick(null, null);
                }
                if (messageType == 0)
                {
                    ContinueNextStep();
                }
            }

        }

        void ContinueNextStep(MessageObject eb = null)
        {
            // Hiding first runs OnHide, which removes the interceptor, subscription and timers.
            // onEnd is copied before uiInstance is cleared, and GuideManager is told before the
            // callback runs.
            Hide();
            Action tempOnEnd = uiInstance.onEnd;
            uiInstance = null;
            GuideManager.Singleton.End(isGuide);
            if (tempOnEnd != null)
            {
                tempOnEnd();
            }
        }

        protected override void OnHide()
        {
            base.OnHide();

            UIEventInterceptor.RemoveMouseClick("top_guide_point_click");

            if (showDelayTimer != null)
            {
                DelayManager.Instance.Destroy(showDelayTimer);
            }

            if (waiTimer != null)
            {
                DelayManager.Instance.Destroy(waiTimer);
            }
          

            // Unsubscribes with the current messageType, so it must still match the value used in
            // ShowContent.
            NotificationManager.Instance.UnSubscribe("Guide_Message" + messageType, ContinueNextStep);

            tailEffect.Clear();
            clickEffect.Clear();

            if (dragTimer != null)
            {
                DelayManager.Instance.Destroy(dragTimer);
            }
            // Clearing onFinished stops the drag loop from scheduling another replay after the
            // window closes.
            dragPosition.onFinished.Clear();
        }
    }
}
