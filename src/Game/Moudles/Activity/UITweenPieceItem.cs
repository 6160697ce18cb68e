/*
 * Creates a short-lived flying piece that animates from an owned-piece cell to a board slot. In
 * the callback passed to Load, the constructor measures both endpoints in the coordinate space of
 * a shared center transform. It then starts three one-shot tweens: move, spin and scale. When the
 * scale tween, the last to end, finishes, OnFinish fires OnPopFinished and destroys the view. The
 * Set*Pos helpers reparent the view, and the measurement depends on the order in which the
 * constructor calls them.
 */
using System;
using Assets.Scripts.Core.World.UI;
using Assets.Scripts.Game.Config;
using Assets.Scripts.Game.Manager;
using Assets.Scripts.Game.Message;
using Assets.Scripts.Game.Net;
using Assets.Scripts.Game.Widget;
using UnityEngine;

namespace Assets.Scripts.Game.Moudles.Activity
{
    public class UITweenPieceItem : UIView
    {
        public delegate void PopFinished(UITweenPieceItem item);
        private UILabel contentLbl;
        /// <summary>
        /// Receives the item once, just before its view is destroyed.
        /// </summary>
        public PopFinished OnPopFinished;
        private TweenPosition tweenPosition;
        private TweenRotation tweenRotation;
        private TweenScale tweenScale;
        private Image texture_Piece;

        public UITweenPieceItem(Transform fromTransform, Transform toTransform, Transform centerTransform,int pieceId)
        {
            Load("Activity/UITweenPieceItem", o =>
            {
                tweenPosition = FindComponent<TweenPosition>();
                tweenRotation = FindComponent<TweenRotation>();
                tweenScale = FindComponent<TweenScale>();

                texture_Piece = FindChildComponent<Image>("Texture_Piece");
                texture_Piece.Source = ResourcePath.GetPieceItemIcon(pieceId.ToString());
                Vector2 sizea = ActivityManager.Singleton.GetPuzzleSizeByIndex(pieceId);
                texture_Piece.Texture.width = (int)sizea.x ;
                texture_Piece.Texture.height = (int)sizea.y ;

                ViewRoot = o;
                // Parenting to the destination and zeroing the local position places the view on
                // the slot. Reparenting under the center transform keeps that world position, so
                // the returned local position is the slot expressed in center space.
                SetEndPos(toTransform.gameObject);
                Vector3 endCenterPos = SetCenterParent(centerTransform.gameObject);

                // Repeats the measurement for the start cell; the view then stays under the center
                // transform at the start point, where the tweens begin.
                SetStartPos(fromTransform.gameObject);
                Vector3 startCenterPos = SetCenterParent(centerTransform.gameObject);

                // Registered as one-shot, so NGUI removes the handler after its first call.
                EventDelegate.Add(tweenScale.onFinished, OnFinish, true);
                tweenPosition.from = startCenterPos;
                tweenPosition.to = endCenterPos;
                tweenPosition.duration = 0.6f;
                tweenPosition.style = UITweener.Style.Once;
                tweenRotation.style = UITweener.Style.Once;
                tweenRotation.from = Vector3.zero;
                // Two full turns (720 degrees) about the Y axis in 0.7 seconds.
                tweenRotation.to = new Vector3(0, 360*2, 0);
                tweenRotation.duration = 0.7f;
                tweenScale.style = UITweener.Style.Once;
                tweenScale.from = Vector3.one; 
                tweenScale.to = new Vector3(1.5f,1.5f,1.5f);
                // With a 0.2 second delay and a 0.9 second duration, the scale tween ends at 1.1
                // seconds. That is after the 0.6 second move and the 0.7 second spin, so its
                // finish marks the end of the whole animation.
                tweenScale.delay = 0.2f;
                tweenScale.duration = 0.9f;
                tweenPosition.enabled = true;
                tweenPosition.ResetToBeginning();
                tweenPosition.PlayForward();
                tweenRotation.enabled = true;
                tweenRotation.ResetToBeginning();
                tweenRotation.PlayForward();
                tweenScale.enabled = true;
                tweenScale.ResetToBeginning();
                tweenScale.PlayForward(); 
            });
        }

        public void SetStartPos(GameObject go)
        {
            ViewRoot.transform.parent = go.transform;
            ViewRoot.transform.localPosition = Vector3.zero;
            ViewRoot.transform.localScale = Vector3.one;
        }

        public void SetEndPos(GameObject go)
        {
            ViewRoot.transform.parent = go.transform;
            ViewRoot.transform.localPosition = Vector3.zero;
            ViewRoot.transform.localScale = Vector3.one;
        }

        public Vector3 SetCenterParent(GameObject go)
        {
            ViewRoot.transform.parent = go.transform;
            ViewRoot.transform.localScale = Vector3.one;
            return ViewRoot.transform.localPosition;
        }

        private void OnFinish()
        {
            TweenScale tweener = ViewRoot.GetComponent<TweenScale>();
            // Removes any handlers left on the scale tween before the view goes away.
            tweener.onFinished.Clear();

            if (OnPopFinished != null)
            {
                OnPopFinished(this);
            }
            // The callback runs before Destroy, so it can still read the item and its view.
            if (ViewRoot != null)
            {
                UnityEngine.Object.Destroy(ViewRoot);
            }
        }
    }
}
