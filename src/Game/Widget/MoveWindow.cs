using System;
using System.Collections;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.UI.Event;
using UnityEngine;

namespace Assets.Scripts.Game.Widget
{
    /// <summary>
    /// A window built of two sliding parts: "Top" drops in from above and "MoveContent" slides in
    /// from the right. Which parts slide in on a show is read one frame after OnShow, so a
    /// subclass may still change startShowTop/startShowMove in its own OnShow. ShowComlete runs
    /// when the entrance is done; Hide slides both parts out before hiding.
    /// </summary>
    public class MoveWindow : UIWindow
    {
        protected const float MoveDuration = 0.25f;
        /// <summary>How far the top part sits above its place while hidden.</summary>
        protected static readonly Vector3 TopOffset = new Vector3(0f, 300f, 0f);
        /// <summary>How far the move content sits right of its place while hidden.</summary>
        protected static readonly Vector3 MoveOffset = new Vector3(900f, 0f, 0f);

        /// <summary>The top part drops in on show; otherwise it is simply in place.</summary>
        protected bool startShowTop = true;
        /// <summary>The move content slides in on show; otherwise it stays out until ShowMoveContent(true).</summary>
        protected bool startShowMove = true;

        private GameObject mTop;
        private GameObject mMoveContent;
        private Vector3 mTopPosition;
        private Vector3 mMovePosition;
        private bool mIsMoveShown;
        private TweenPosition mTopTween;
        private TweenPosition mMoveTween;
        private bool mIsHiding;
        private int mShowCount;

        protected override void OnInitComponents()
        {
            base.OnInitComponents();
            mTop = FindChild("Top");
            mMoveContent = FindChild("MoveContent");
            if (mTop != null)
            {
                mTopPosition = mTop.transform.localPosition;
            }
            if (mMoveContent != null)
            {
                mMovePosition = mMoveContent.transform.localPosition;
            }
        }

        protected override void OnShow()
        {
            base.OnShow();
            mIsHiding = false;
            int showId = ++mShowCount;
            if (ViewRoot == null || !ViewRoot.activeInHierarchy)
            {
                Enter(showId, false);
                return;
            }
            // Both parts wait out of sight until the entrance starts.
            PlaceTop(false);
            PlaceMoveContent(false);
            StartCoroutine(EnterNextFrame(showId));
        }

        private IEnumerator EnterNextFrame(int showId)
        {
            yield return null;
            Enter(showId, true);
        }

        private void Enter(int showId, bool animate)
        {
            // A newer show or a hide has taken over.
            if (showId != mShowCount || mIsHiding)
            {
                return;
            }
            bool topMoves = animate && startShowTop && mTop != null;
            bool contentMoves = animate && startShowMove && mMoveContent != null;
            if (!topMoves)
            {
                PlaceTop(true);
            }
            if (!startShowMove)
            {
                PlaceMoveContent(false);
            }
            else if (!contentMoves)
            {
                PlaceMoveContent(true);
            }

            if (!topMoves && !contentMoves)
            {
                ShowComlete();
                return;
            }
            if (topMoves)
            {
                TweenPosition tween = TweenPosition.Begin(mTop, MoveDuration, mTopPosition);
                mTopTween = tween;
                tween.method = UITweener.Method.EaseOut;
                // The content tween (if any) reports completion; otherwise the top does.
                if (!contentMoves)
                {
                    EventDelegate.Set(tween.onFinished, () => { if (showId == mShowCount && !mIsHiding) ShowComlete(); });
                }
                else
                {
                    tween.onFinished.Clear();
                }
            }
            if (contentMoves)
            {
                ShowMoveContent(true, () => { if (showId == mShowCount && !mIsHiding) ShowComlete(); });
            }
        }

        /// <summary>
        /// Runs once the entrance is done; lets the window interceptors (the guide) look at the
        /// new state.
        /// </summary>
        protected virtual void ShowComlete()
        {
            UIEventInterceptor.RunWindowShow();
        }

        /// <summary>
        /// Drops the top part in (isShow) or lifts it out of sight; callBack runs when it has
        /// arrived.
        /// </summary>
        public void ShowTop(bool isShow, Action callBack = null)
        {
            if (mTop == null || !mTop.activeInHierarchy)
            {
                PlaceTop(isShow);
                if (callBack != null)
                {
                    callBack();
                }
                return;
            }
            TweenPosition tween = TweenPosition.Begin(mTop, MoveDuration, isShow ? mTopPosition : mTopPosition + TopOffset);
            mTopTween = tween;
            tween.method = isShow ? UITweener.Method.EaseOut : UITweener.Method.EaseIn;
            EventDelegate.Set(tween.onFinished, () =>
            {
                if (callBack != null)
                {
                    callBack();
                }
            });
        }

        /// <summary>
        /// Slides the move content in (isShow) or out; callBack runs when it has arrived. Out of
        /// sight the content is deactivated.
        /// </summary>
        protected void ShowMoveContent(bool isShow, Action callBack = null)
        {
            if (mMoveContent == null)
            {
                if (callBack != null)
                {
                    callBack();
                }
                return;
            }
            mIsMoveShown = isShow;
            if (!mMoveContent.activeInHierarchy && !isShow)
            {
                PlaceMoveContent(false);
                if (callBack != null)
                {
                    callBack();
                }
                return;
            }
            mMoveContent.SetActive(true);
            if (!mMoveContent.activeInHierarchy)
            {
                PlaceMoveContent(isShow);
                if (callBack != null)
                {
                    callBack();
                }
                return;
            }
            Vector3 target = isShow ? mMovePosition : mMovePosition + MoveOffset;
            TweenPosition tween = TweenPosition.Begin(mMoveContent, MoveDuration, target);
            mMoveTween = tween;
            tween.method = isShow ? UITweener.Method.EaseOut : UITweener.Method.EaseIn;
            EventDelegate.Set(tween.onFinished, () =>
            {
                // A later call may have turned the content around meanwhile.
                if (mIsMoveShown != isShow)
                {
                    return;
                }
                if (!isShow)
                {
                    mMoveContent.SetActive(false);
                }
                if (callBack != null)
                {
                    callBack();
                }
            });
        }

        /// <summary>
        /// Slides both parts out, then hides. A second call while leaving is ignored.
        /// </summary>
        public override void Hide()
        {
            if (mIsHiding)
            {
                return;
            }
            if (ViewRoot == null || !ViewRoot.activeInHierarchy)
            {
                FinishHide();
                return;
            }
            mIsHiding = true;
            bool contentOut = mMoveContent != null && mMoveContent.activeInHierarchy;
            if (mTop != null && mTop.activeInHierarchy)
            {
                TweenPosition tween = TweenPosition.Begin(mTop, MoveDuration, mTopPosition + TopOffset);
                mTopTween = tween;
                tween.method = UITweener.Method.EaseIn;
                if (!contentOut)
                {
                    EventDelegate.Set(tween.onFinished, OnLeft);
                }
                else
                {
                    tween.onFinished.Clear();
                }
            }
            else if (!contentOut)
            {
                OnLeft();
                return;
            }
            if (contentOut)
            {
                ShowMoveContent(false, OnLeft);
            }
        }

        private void OnLeft()
        {
            if (!mIsHiding)
            {
                return;
            }
            FinishHide();
        }

        private void FinishHide()
        {
            mIsHiding = false;
            ++mShowCount;
            // Parts go back to their places so the next show starts clean.
            PlaceTop(true);
            PlaceMoveContent(true);
            base.Hide();
            UIEventInterceptor.RunWindowHide();
        }

        private void PlaceTop(bool inPlace)
        {
            if (mTop == null)
            {
                return;
            }
            StopTween(mTopTween);
            mTop.transform.localPosition = inPlace ? mTopPosition : mTopPosition + TopOffset;
        }

        private void PlaceMoveContent(bool inPlace)
        {
            if (mMoveContent == null)
            {
                return;
            }
            StopTween(mMoveTween);
            mIsMoveShown = inPlace;
            mMoveContent.transform.localPosition = inPlace ? mMovePosition : mMovePosition + MoveOffset;
            mMoveContent.SetActive(inPlace);
        }

        /// <summary>Stops a slide this window started, so it cannot move the part afterwards.</summary>
        private static void StopTween(TweenPosition tween)
        {
            if (tween != null)
            {
                tween.enabled = false;
            }
        }
    }
}
