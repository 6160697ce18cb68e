/*
 * Turns an NGUI UIWrapContent inside a UIScrollView into a one-item-per-page swiper over an IList.
 * The first Init caches the panel, scroll view, starting position, clip offset and item size,
 * hooks wrap-item setup and drag start/finish, and later calls only swap the data and move to the
 * requested page. When a drag finishes, its length is compared with NextPageThreshold, a fraction
 * of itemSize, to decide whether to move to the previous or next non-null entry. Page moves go
 * through ExcuteSpring, and when the spring ends OnSpringPanelFinish puts position and clip offset
 * exactly CurIndex pages from the cached start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SwapController : MonoBehaviour
{
    /// <summary>
    /// Fraction of one item width a drag must exceed to change page: itemSize 600 with 0.1 needs
    /// more than 60 units.
    /// </summary>
    public float NextPageThreshold = 0.1f;

    public UIWrapContent WrapContent;
    public GameObject WrapItemPrefab;

    public SwapAtEnd OnSwapAtEnd;
    public SpringStarted OnSpringStarted;
    public SpringFinished OnSpringFinished;

    int curIndex = 0;

    /// <summary>
    /// When the scroll view began with no drag effect, HasDragEffectAtSides enables
    /// MomentumAndSpring only on the first page (x nonzero) or the last page (y nonzero); if both
    /// are set the last-page check runs second and decides.
    /// </summary>
    public int CurIndex
    {
        get { return curIndex; }
        set
        {
            curIndex = value;
            if (!hasDragEffect)
            {
                if (hasLeftDragEffect)
                {
                    mScrollView.dragEffect = curIndex != 0 ? UIScrollView.DragEffect.None : UIScrollView.DragEffect.MomentumAndSpring;
                }
                if (hasRightDragEffect)
                {
                    mScrollView.dragEffect = curIndex != totalCount - 1 ? UIScrollView.DragEffect.None : UIScrollView.DragEffect.MomentumAndSpring;
                }
            }
        }
    }

    /// <summary>
    /// x and y act as on/off flags for the left and right ends; any value not approximately zero
    /// means on.
    /// </summary>
    public Vector2 HasDragEffectAtSides;

    int totalCount = 0;

    public int TotalCount
    {
        get { return totalCount; }
    }

    IList dataProvider;

    UIPanel mPanel;
    UIScrollView mScrollView;
    float itemSize;
    float lastStartDragPos;
    bool isFirstTime = true;

    /// <summary>
    /// Captured at first Init: page n lies at posXCached - n * itemSize with clip offset
    /// clipOffsetXCached + n * itemSize.
    /// </summary>
    float posXCached = 0;
    float clipOffsetXCached = 0;

    bool isEnd;
    bool hasDragEffect;
    bool hasLeftDragEffect = false;
    bool hasRightDragEffect = false;

    WrapItemBase wrapItem = null;

    public void Init(int index, IList data, bool resetPos = false)
    {
        if (isFirstTime)
        {
            mPanel = NGUITools.FindInParents<UIPanel>(WrapContent.gameObject);
            mScrollView = mPanel.GetComponent<UIScrollView>();

            hasDragEffect = mScrollView.dragEffect != UIScrollView.DragEffect.None;
            posXCached = mScrollView.transform.localPosition.x;
            clipOffsetXCached = mPanel.clipOffset.x;
            itemSize = WrapContent.itemSize;
            InstallHandlers();

            isFirstTime = false;

            hasLeftDragEffect = !Mathf.Approximately(HasDragEffectAtSides.x, 0);
            hasRightDragEffect = !Mathf.Approximately(HasDragEffectAtSides.y, 0);

            // Assigned after the side flags are read, because the CurIndex setter uses them.
            CurIndex = index;
        }

        dataProvider = data;
        totalCount = data.Count;

        if (resetPos && mScrollView != null)
        {
            mScrollView.transform.localPosition = new Vector3(posXCached, mScrollView.transform.localPosition.y, mScrollView.transform.localPosition.z);
            mPanel.clipOffset = new Vector2(clipOffsetXCached, mPanel.clipOffset.y);
            WrapContent.SortBasedOnScrollMovement();
        }

        // On the first call CurIndex was just set to index, so nothing springs; later calls spring
        // by the difference, e.g. from 2 to index 5 moves 3 pages.
        NextPages(index - CurIndex);
    }

    public void NextPages(int pages)
    {
        if (pages == 0)
        {
            return;
        }

        // The index is clamped to the data range while the spring still travels pages * itemSize;
        // OnSpringPanelFinish then settles on the clamped page.
        CurIndex = Mathf.Clamp(CurIndex + pages, 0, totalCount - 1);

        // The wrap range is opened to every index before springing.
        WrapContent.minIndex = 0;
        WrapContent.maxIndex = totalCount - 1;

        ExcuteSpring(pages * itemSize);
    }

    public void NextPage(bool nextPage)
    {
        CheckWrapIndexs();

        if (nextPage)
        {
            // Wraps around: the next page after the last is 0, and the page before 0 is the last.
            CurIndex = (CurIndex + 1) % TotalCount;
            ExcuteSpring(itemSize);
        }
        else
        {
            CurIndex = (CurIndex - 1);
            if (CurIndex < 0)
            {
                CurIndex += TotalCount;
            }
            ExcuteSpring(-itemSize);
        }
    }

    void InstallHandlers()
    {
        WrapContent.onInitializeItem = OnInitializeItem;
        mScrollView.onDragStarted = OnDragStart;
        mScrollView.onDragFinished = OnDragFinish;
    }

    void OnDragStart()
    {
        // isEnd is taken at drag start: true on the last index or when every later entry is null.
        isEnd = CheckIsEnd(CurIndex);
        CheckWrapIndexs();
        lastStartDragPos = mScrollView.transform.localPosition.x;
    }

    void CheckWrapIndexs()
    {
        // On page 0 only indices 0 and 1 are in range, on a middle page every index, and at the
        // end only the previous and current; on the last index with isEnd false the range stays as
        // it was.
        if (CurIndex == 0)
        {
            WrapContent.minIndex = 0;
            WrapContent.maxIndex = 1;
        }
        else if (CurIndex < TotalCount - 1 && !isEnd)
        {
            WrapContent.minIndex = 0;
            WrapContent.maxIndex = totalCount - 1;
        }
        else if (isEnd)
        {
            WrapContent.minIndex = curIndex - 1;
            WrapContent.maxIndex = curIndex;
        }
    }

    void OnDragFinish()
    {
        // Positive distance means the content moved right, toward earlier pages.
        float dragDistance = mScrollView.transform.localPosition.x - lastStartDragPos;

        // Dragging left while at the end raises OnSwapAtEnd; isEnd is cleared for the next drag
        // either way.
        if (isEnd && dragDistance < 0 && OnSwapAtEnd != null)
        {
            OnSwapAtEnd();
        }
        isEnd = false;

        if (dragDistance > 0)
        {
            float nextDis = dragDistance / itemSize;
            if (nextDis > NextPageThreshold && CurIndex > 0)
            {
                var lastIndex = GetLastIndex(CurIndex);
                var nextPageCount = CurIndex - lastIndex;
                CurIndex = lastIndex;

                // The delta is what remains to travel: itemSize 600 and a drag of +150 to the
                // adjacent page gives -450, moving the content 450 further right to land one full
                // page from the drag start.
                ExcuteSpring(dragDistance - itemSize * nextPageCount);
            }
            else
            {
                // Below the threshold, springing by the drag distance itself returns the content
                // to where the drag began.
                ExcuteSpring(dragDistance);
            }
        }
        else
        {
            float nextDis = -dragDistance / itemSize;
            if (nextDis > NextPageThreshold && CurIndex < TotalCount - 1)
            {
                var nextIndex = GetNextIndex(CurIndex);
                var nextPageCount = nextIndex - CurIndex;
                CurIndex = nextIndex;

                ExcuteSpring(itemSize * nextPageCount + dragDistance);
            }
            else
            {
                ExcuteSpring(dragDistance);
            }
        }
    }

    void ExcuteSpring(float delta)
    {
        if (OnSpringStarted != null)
        {
            OnSpringStarted();
        }

        // The target is the panel position shifted left by delta, so a positive delta moves toward
        // later pages; 30 is the spring strength.
        var springPanel = SpringPanel.Begin(mPanel.gameObject, mPanel.transform.localPosition + delta * Vector3.left, 30);
        springPanel.onFinished = OnSpringPanelFinish;
    }

    void OnSpringPanelFinish()
    {
        var localPos = mScrollView.transform.localPosition;
        var clipOffset = mPanel.clipOffset;
        // Position and clip offset move by equal and opposite amounts, placing the view exactly on
        // page CurIndex.
        mScrollView.transform.localPosition = new Vector3(posXCached - CurIndex * itemSize, localPos.y, localPos.z);
        mPanel.clipOffset = new Vector2(clipOffsetXCached + CurIndex * itemSize, clipOffset.y);

        if (OnSpringFinished != null)
        {
            OnSpringFinished();
        }
    }

    protected virtual void OnInitializeItem(GameObject go, int wrapIndex, int realIndex)
    {
        // An empty slot gets one instance of WrapItemPrefab, and only for a real index below
        // totalCount.
        if (go.transform.childCount == 0)
        {
            if (WrapItemPrefab != null && realIndex < totalCount)
            {
                var child = GameObject.Instantiate(WrapItemPrefab) as GameObject;
                GameUtils.MoveToParent(go.transform, child.transform);
            }
        }

        var wrapItems = go.GetComponentsInChildren<WrapItemBase>(true);
        if (wrapItems != null && wrapItems.Length > 0)
        {
            wrapItem = wrapItems[0];
        }
        else
        {
            wrapItem = null;
        }

        // Holds the item found in this slot, or null when the slot has none.
        if (wrapItem)
        {
            // Item panels sit one depth above the scroll panel.
            wrapItem.SetPanelDepth(mPanel.depth + 1);

            // Indices outside the data get null instead of an entry.
            if (realIndex < totalCount && realIndex >= 0)
            {
                var ob = dataProvider[realIndex];
                wrapItem.SetData(ob);
            }
            else
            {
                wrapItem.SetData(null);
            }
        }
    }

    void OnDisable()
    {
        if (mScrollView != null)
        {
            var localPos = mScrollView.transform.localPosition;
            var clipOffset = mPanel.clipOffset;
            // Leaves the view on the current page when disabled, matching what OnSpringPanelFinish
            // does.
            mScrollView.transform.localPosition = new Vector3(posXCached - CurIndex * itemSize, localPos.y, localPos.z);
            mPanel.clipOffset = new Vector2(clipOffsetXCached + CurIndex * itemSize, clipOffset.y);
        }
    }

    public void OnDestroy()
    {
        // Only the item from the most recently initialized slot is cleaned up here.
        if (wrapItem != null)
        {
            wrapItem.OnDestroy();
        }
    }

    bool CheckIsEnd(int index)
    {
        if (index >= TotalCount - 1)
        {
            return true;
        }

        // Finds the last non-null entry; the index counts as the end when nothing non-null follows
        // it: data [a, b, null] with index 1 returns true.
        for (var i = totalCount - 1; i >= 0; i--)
        {
            if (dataProvider[i] != null)
            {
                return i <= index;
            }
        }

        return false;
    }

    /// <summary>
    /// Nearest non-null entry before index, or index itself when there is none, which makes the
    /// page count zero.
    /// </summary>
    int GetLastIndex(int index)
    {
        for (var i = index - 1; i >= 0; i--)
        {
            if (dataProvider[i] != null)
            {
                return i;
            }
        }

        return index;
    }

    int GetNextIndex(int index)
    {
        for (var i = index + 1; i < totalCount; i++)
        {
            if (dataProvider[i] != null)
            {
                return i;
            }
        }

        return index;
    }

    public delegate void SwapAtEnd();

    public delegate void SpringStarted();

    public delegate void SpringFinished();
}
