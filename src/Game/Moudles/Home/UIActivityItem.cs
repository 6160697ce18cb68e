/*
 * Builds one activity entry button from the Home/UIActivityItem prefab, placing it under a given
 * parent with a given icon sprite. Scale tweens animate it in and out, and a red dot with a
 * looping shake marks pending items. A serial counter lets a later show cancel the effect of an
 * earlier delayed hide.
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
using UnityEngine;


namespace Assets.Scripts.Game.Moudles.Home
{
    /// <summary>
    /// 活动按钮（入口）
    /// </summary>
    class UIActivityItem : UIView
    {
        UISprite itemSprite;
        IconButton btn;
        TweenScale openTweenScale;
        TweenScale closeTweenScale;
        Transform parent;
        string spriteName;
        UISprite sprite_Red;
        bool isRed;
        int hideSerial;

        /// <summary>
        /// Both fields are set before Load because OnInitComponents reads them.
        /// </summary>
        public UIActivityItem(Transform parent, string spriteName)
        {
            this.parent = parent;
            this.spriteName = spriteName;

            this.Load("Home/UIActivityItem");
        }

        protected override void OnInitComponents()
        {
            base.OnInitComponents();

            SetParent(parent);

            itemSprite = this.FindChildComponent<UISprite>("Icon_Item");
            itemSprite.spriteName = spriteName;
            itemSprite.MakePixelPerfect();

            btn = this.ViewRoot.GetComponent<IconButton>();

            // Takes the first TweenScale on the root as the opening tween and the second as the
            // closing one, so the prefab needs at least two.
            TweenScale[] arr = ViewRoot.GetComponents<TweenScale>();
            openTweenScale = arr[0];
            closeTweenScale = arr[1];

            sprite_Red = this.FindChildComponent<UISprite>("Sprite_Red");
            sprite_Red.gameObject.SetActive(false);
        }

        public void SetRed(int num)
        {
            // Any count above zero shows the dot and starts the shake. Zero or a negative count
            // hides the dot and stops the shake.
            isRed = num > 0;
            sprite_Red.gameObject.SetActive(isRed);
            
            RedShakeAnimation();
        }

        private void RedShakeAnimation()
        {
            if (isRed)
            {
                MoveManager.Singleton.PlayAnimation(itemSprite.gameObject, "Activity_Shake", false, null, WrapMode.Loop, true);
            }
            else
            {
                MoveManager.Singleton.StopAnimation(itemSprite.gameObject);
                // Puts the icon back at its origin once the shake stops.
                itemSprite.transform.localPosition = Vector3.zero;
            }
        }

        public void ShowAnim()
        {
            IsActive = true;
            // Invalidates any pending hide so it cannot deactivate the item after this show.
            hideSerial++;
            openTweenScale.tweenFactor = 0;
            openTweenScale.enabled = true;
            openTweenScale.PlayForward();

            RedShakeAnimation();
        }

        public void HideAnim()
        {
            if (!IsActive)
            {
                return;
            }
            closeTweenScale.tweenFactor = 0;
            closeTweenScale.enabled = true;
            closeTweenScale.PlayForward();

            // Only the most recent hide may deactivate the item. If HideAnim takes serial 3 and
            // ShowAnim bumps it to 4 before the tween's duration elapses, the delayed check sees 3
            // != 4 and the item stays active.
            int serial = ++hideSerial;
            GameUtils.DelayExcute(closeTweenScale.duration, () =>
            {
                if (serial == hideSerial)
                {
                    IsActive = false;
                }
            });
        }
    }
}
