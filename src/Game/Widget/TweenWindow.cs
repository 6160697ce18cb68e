using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.UI.Event;
using UnityEngine;

namespace Assets.Scripts.Game.Widget
{
    /// <summary>
    /// A window that pops open: each show scales its root up from StartScale to full size and then
    /// calls ShowComlete; Hide first scales it back down and only then hides it.
    /// </summary>
    public class TweenWindow : UIWindow
    {
        /// <summary>Scale the root starts from when shown and shrinks to before hiding.</summary>
        protected const float StartScale = 0.6f;
        protected const float ShowDuration = 0.2f;
        protected const float HideDuration = 0.15f;

        private TweenScale mTween;
        private bool mIsHiding;

        protected override void OnShow()
        {
            base.OnShow();
            mIsHiding = false;
            // Without a live root there is nothing to animate (no frames reach an inactive
            // tween), so the show completes at once.
            if (ViewRoot == null || !ViewRoot.activeInHierarchy)
            {
                ShowComlete();
                return;
            }
            ViewRoot.transform.localScale = new Vector3(StartScale, StartScale, 1f);
            mTween = TweenScale.Begin(ViewRoot, ShowDuration, Vector3.one);
            mTween.method = UITweener.Method.EaseOut;
            EventDelegate.Set(mTween.onFinished, OnShowTweenFinished);
        }

        private void OnShowTweenFinished()
        {
            ShowComlete();
        }

        /// <summary>
        /// Runs once the open tween has finished and the window stands at full size; lets the
        /// window interceptors (the guide) look at the new state.
        /// </summary>
        protected virtual void ShowComlete()
        {
            UIEventInterceptor.RunWindowShow();
        }

        /// <summary>
        /// Plays the close tween, then hides. A second call while closing is ignored.
        /// </summary>
        public override void Hide()
        {
            if (mIsHiding)
            {
                return;
            }
            if (ViewRoot == null || !ViewRoot.activeInHierarchy)
            {
                base.Hide();
                return;
            }
            mIsHiding = true;
            mTween = TweenScale.Begin(ViewRoot, HideDuration, new Vector3(StartScale, StartScale, 1f));
            mTween.method = UITweener.Method.EaseIn;
            EventDelegate.Set(mTween.onFinished, OnHideTweenFinished);
        }

        private void OnHideTweenFinished()
        {
            if (!mIsHiding)
            {
                return;
            }
            mIsHiding = false;
            // The root is left at full size so the next show starts from a clean state.
            if (ViewRoot != null)
            {
                ViewRoot.transform.localScale = Vector3.one;
            }
            base.Hide();
            UIEventInterceptor.RunWindowHide();
        }
    }
}
