using System;
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Scripts.Game.Widget
{
    /// <summary>
    /// A carousel of MoveItems: item i stands in slot (i + offset), slot s at paths[s] with
    /// scales[s]. Move shifts every item by some slots, tweening them there; in a looping move
    /// the slots wrap around, so the list is a ring. Slot 1 is the centre.
    /// </summary>
    public class RoundList : MonoBehaviour
    {
        /// <summary>Local position of each slot.</summary>
        public List<Vector3> paths = new List<Vector3>();
        /// <summary>Scale of each slot.</summary>
        public List<Vector3> scales = new List<Vector3>();

        private readonly List<MoveItem> mItems = new List<MoveItem>();
        private readonly List<TweenPosition> mMoveTweens = new List<TweenPosition>();
        private readonly List<TweenScale> mScaleTweens = new List<TweenScale>();
        private int mOffset;
        private bool mLoop = true;
        private int mMoveId;
        private bool mIsMoving;
        private Action mPendingComplete;

        /// <summary>
        /// One item per data entry, each a new TItem under this object; item i starts in slot i.
        /// Items of an earlier call are destroyed.
        /// </summary>
        public void SetDataProvider<TData, TItem>(List<TData> datas) where TItem : MoveItem, new()
        {
            Clear();
            if (datas == null)
            {
                return;
            }
            for (int i = 0; i < datas.Count; i++)
            {
                TItem item = new TItem();
                item.SetParent(transform);
                mItems.Add(item);
                mMoveTweens.Add(null);
                mScaleTweens.Add(null);
                // The slot comes first, so OnData already sees where the item stands.
                item.Pos = i;
                Place(mItems.Count - 1, i);
                item.Data = datas[i];
            }
        }

        /// <summary>
        /// Shifts every item by step slots (positive: towards higher slots). onStart runs first;
        /// after duration seconds (at once for 0) the items have their new Pos and onComplete runs.
        /// With loop the slots wrap around; otherwise the shift stops where the first or last item
        /// would leave the centre.
        /// </summary>
        public void Move(int step, Action onStart, Action onComplete, bool loop, float duration)
        {
            // A move still running is finished at once.
            FinishMove(mMoveId);
            int moveId = ++mMoveId;
            if (onStart != null)
            {
                onStart();
            }
            int count = mItems.Count;
            mLoop = loop;
            if (loop)
            {
                mOffset += step;
            }
            else
            {
                mOffset = Mathf.Clamp(mOffset + step, 2 - count, 1);
            }
            mIsMoving = true;
            mPendingComplete = onComplete;
            bool reported = false;
            if (duration > 0f && gameObject.activeInHierarchy)
            {
                for (int i = 0; i < count; i++)
                {
                    MoveItem item = mItems[i];
                    int slot = SlotOf(i);
                    GameObject root = item.ViewRoot;
                    // An item wrapping round the ring jumps instead of flying across.
                    if (root == null || !root.activeInHierarchy || Mathf.Abs(slot - item.Pos) > Mathf.Abs(step))
                    {
                        Place(i, slot);
                        continue;
                    }
                    TweenPosition move = TweenPosition.Begin(root, duration, PathOf(slot));
                    mMoveTweens[i] = move;
                    mScaleTweens[i] = TweenScale.Begin(root, duration, ScaleOf(slot));
                    if (!reported)
                    {
                        reported = true;
                        EventDelegate.Set(move.onFinished, () => FinishMove(moveId));
                    }
                    else
                    {
                        move.onFinished.Clear();
                    }
                }
            }
            if (!reported)
            {
                FinishMove(moveId);
            }
        }

        /// <summary>
        /// Asks the centre item (slot 1) to play its effect for the new data.
        /// </summary>
        public void UpdateCenterItemData(object data)
        {
            for (int i = 0; i < mItems.Count; i++)
            {
                if (mItems[i].Pos == 1)
                {
                    mItems[i].PlayEffect(data);
                    return;
                }
            }
        }

        /// <summary>Destroys all items.</summary>
        public void Clear()
        {
            ++mMoveId;
            mIsMoving = false;
            mPendingComplete = null;
            for (int i = 0; i < mItems.Count; i++)
            {
                mItems[i].Destroy();
            }
            mItems.Clear();
            mMoveTweens.Clear();
            mScaleTweens.Clear();
            mOffset = 0;
        }

        /// <summary>Puts every item in its slot, gives it its Pos and reports the move done.</summary>
        private void FinishMove(int moveId)
        {
            if (moveId != mMoveId || !mIsMoving)
            {
                return;
            }
            mIsMoving = false;
            for (int i = 0; i < mItems.Count; i++)
            {
                int slot = SlotOf(i);
                Place(i, slot);
                mItems[i].Pos = slot;
            }
            Action complete = mPendingComplete;
            mPendingComplete = null;
            if (complete != null)
            {
                complete();
            }
        }

        private int SlotOf(int index)
        {
            int count = mItems.Count;
            int slot = index + mOffset;
            if (mLoop && count > 0)
            {
                slot = ((slot % count) + count) % count;
            }
            return slot;
        }

        /// <summary>Stops the item's slide and sets it straight into the slot.</summary>
        private void Place(int index, int slot)
        {
            if (mMoveTweens[index] != null)
            {
                mMoveTweens[index].enabled = false;
                mMoveTweens[index] = null;
            }
            if (mScaleTweens[index] != null)
            {
                mScaleTweens[index].enabled = false;
                mScaleTweens[index] = null;
            }
            GameObject root = mItems[index].ViewRoot;
            if (root == null)
            {
                return;
            }
            root.transform.localPosition = PathOf(slot);
            root.transform.localScale = ScaleOf(slot);
        }

        private Vector3 PathOf(int slot)
        {
            if (paths.Count == 0)
            {
                return Vector3.zero;
            }
            return paths[Mathf.Clamp(slot, 0, paths.Count - 1)];
        }

        private Vector3 ScaleOf(int slot)
        {
            if (scales.Count == 0)
            {
                return Vector3.one;
            }
            return scales[Mathf.Clamp(slot, 0, scales.Count - 1)];
        }
    }
}
