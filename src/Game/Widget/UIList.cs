/*
 * Shows a long data list through a small fixed pool of reusable item views inside an NGUI scroll
 * view, grid and clipping panel. Initialize must run first: it finds those components and builds
 * visableSize pooled items. Binding data fills the pool from index 0, and then OnMove is attached
 * to the panel's clip movement. OnMove moves items that drift more than half the pool's span from
 * the viewport center to the opposite end, and rebinds them to the next or previous data index
 * tracked by mxShowIndex. Selection follows data indices and raises onChange, and LateUpdate
 * drives the scroll bars when the data outnumbers the pool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;


namespace Assets.Scripts.Game.Widget
{
public class UIList : MonoBehaviour
    {

        private Action<object> callback;

        public event Action onChange;
        public event Action onReposition;

        /// <summary>
        /// Pool of item views built by Initialize, one per visible slot; the same views are rebound
        /// to different data indices as the list scrolls.
        /// </summary>
        private List<ListItem> itemList = new List<ListItem>();
        /// <summary>
        /// Full data set; the DataProvider setter stores the given list itself, and pageSize caches
        /// its Count at binding time.
        /// </summary>
        private List<object> data = new List<object>();
        private UIPanel mPanel;
        private UIScrollView mScrollview;
        private UIGrid mGrid;

        /// <summary>
        /// Baseline captured by the first SetPos after layout; later repositions snap back to it,
        /// and MoveToIndex, MoveDistance and the scroll bar math measure scrolling from it.
        /// </summary>
        private Vector2 mStartPanelPos = Vector2.zero;
        private Vector2 mStartClipOffset = Vector2.zero;

        private ListItem currentItem;
        /// <summary>
        /// The item view currently drawn as selected, kept so a new selection or SelectedIndex = -1
        /// can clear its highlight.
        /// </summary>
        private ListItem lastItem;

        public UIScrollView.Movement direction = UIScrollView.Movement.Vertical;

        public int itemWidth = 100;
        public int itemHeight = 50;
        /// <summary>
        /// Items per grid line; Initialize turns 0 into 1 because it is a divisor in the scroll
        /// math, and forces 1 for horizontal lists.
        /// </summary>
        public int maxPerLine = 1;

        private int pageSize;
        /// <summary>
        /// visableSize is the pool size and pageSize the bound data count; when they are equal,
        /// OnMove, SetScrollBarSize and LateUpdate do nothing and the scroll view drives its own
        /// bars.
        /// </summary>
        private int visableSize;
        private int selectedIndex = 0;
        /// <summary>
        /// Data index bound to the pooled item farthest toward the end of the list. Example: pool
        /// 6, data 20 gives 5 after binding; recycling one item forward makes it 6 and binds index
        /// 6, and recycling back binds 6 - 6 = 0 and makes it 5.
        /// </summary>
        private int mxShowIndex = 0;

        public UIScrollBar horizontalScrollBar;
        public UIScrollBar verticalScrollBar;
        public UIScrollView.ShowCondition showScrollBars = UIScrollView.ShowCondition.OnlyIfNeeded;

        bool isFirstMove = true;
        /// <summary>
        /// Set when data arrives while the object is inactive; OnEnable then replays the binding.
        /// </summary>
        bool isHideState = false;
        bool isResetPos = true;
        /// <summary>
        /// isResetPos and isCallback come from SetDataProvider and persist across later bindings;
        /// isCallback gates onChange.
        /// </summary>
        bool isCallback = true;

        public int SelectedIndex
        {
            get
            {
                return selectedIndex;
            }
            set
            {
                selectedIndex = value;
                // Re-enabling callbacks lets a selection made here raise onChange even after
                // SetDataProvider turned them off.
                isCallback = true;

                // A non-negative index is highlighted only if a pooled item currently shows it;
                // otherwise only selectedIndex changes and SetOneItemValue applies the highlight
                // when that index is bound later.
                if (selectedIndex != -1)
                {
                    UpdateItemData(selectedIndex);
                }
                else if (lastItem != null)
                {
                    lastItem.IsSelected = false;
                    lastItem = null;
                }
            }
        }

        public int MoveToIndex
        {

            // Springs the panel so the item at value starts the visible area, and does nothing
            // when the content fits. Horizontal example: start x 0, itemWidth 100, 20 items, panel
            // width 400; value 3 gives x = -300, and value 19 gives -1900, clamped to the last
            // position -1600.
            set
            {

                float x=0;
                float offsetX = 0;
                float maxX=0;

                if (direction == UIScrollView.Movement.Horizontal)
                {
                    Bounds totalBounds = mScrollview.bounds;
                    Vector3 sizes = totalBounds.size;

                    if (sizes.x > mPanel.width)
                    {
                        x = mStartPanelPos.x - value * itemWidth;
                        offsetX = mStartPanelPos.x;
                        maxX = mStartPanelPos.x - data.Count * itemWidth + mPanel.width;
                        x = Math.Min(x, offsetX);
                        x = Math.Max(x, maxX);

                        SpringPanel.Begin(mPanel.gameObject, new Vector3(x, 0), 200f);
                    }
                }
                else
                {
                    if (mScrollview.bounds.size.y > mPanel.height)
                    {
                        float y = 0;
                        float offsetY = 0;
                        float maxY = 0;

                        // Integer division turns the index into a row, and the limit rounds the
                        // row count up. Example: maxPerLine 2 and value 5 give row 2; 7 items give
                        // 4 rows.
                        y = mStartPanelPos.y + (value / maxPerLine) * itemHeight;
                        maxY = mStartPanelPos.y + ((data.Count + maxPerLine - 1) / maxPerLine) * itemHeight - mPanel.height;
                        offsetY = mStartPanelPos.y;
                        y = Math.Min(y, maxY);
                        y = Math.Max(y, offsetY);

                        SpringPanel.Begin(mPanel.gameObject, new Vector3(0, y), 200f);
                    }
                }

            }
        }

        public int MoveDistance
        {
            // Scrolls by value from the current panel position instead of from the start, with the
            // same kind of clamping and a softer spring. Positive values move horizontal content
            // left and vertical content up.
            set
            {

                float x = 0;
                float offsetX = 0;
                float maxX = 0;

                if (direction == UIScrollView.Movement.Horizontal)
                {
                    Bounds totalBounds = mScrollview.bounds;
                    Vector3 sizes = totalBounds.size;

                    if (sizes.x > mPanel.width)
                    {
                        x = mPanel.transform.localPosition.x - value;
                        offsetX = mStartPanelPos.x;
                        maxX = mStartPanelPos.x - data.Count * itemWidth + mPanel.width;
                        x = Math.Min(x, offsetX);
                        x = Math.Max(x, maxX);

                        SpringPanel.Begin(mPanel.gameObject, new Vector3(x, 0), 50f);
                    }
                }
                else
                {
                    Bounds totalBounds = mScrollview.bounds;
                    Vector3 sizes = totalBounds.size;

                    if (sizes.y > mPanel.height)
                    {
                        float y = 0;
                        float offsetY = 0;
                        float maxY = 0;

                        y = mPanel.transform.localPosition.y + value;
                        maxY = mStartPanelPos.y + data.Count * itemHeight - mPanel.height;
                        offsetY = mStartPanelPos.y;
                        y = Math.Min(y, maxY);
                        y = Math.Max(y, offsetY);

                        SpringPanel.Begin(mPanel.gameObject, new Vector3(0, y), 50f);
                    }
                }

            }
        }

        public object SelectedItem
        {
            get
            {
                // Null when nothing is selected (-1), when the index is past the data, or when the
                // data is empty.
                if (selectedIndex >= 0 && data != null && data.Count > 0 && selectedIndex < data.Count)
                {
                    return data[selectedIndex];
                }
                return null;
            }
        }

        private void OnEnable()
        {
            // Replays a binding made while inactive, since the DataProvider setter could not lay
            // items out then.
            if (data != null && isHideState)
            {
                isHideState = false;
                DataProvider = data;
            }
        }

        public void Initialize<T>(int visableSize) where T : ListItem, new()
        {
            // Clear destroys any earlier pool, so repeated calls rebuild the pool instead of
            // growing it. This must run before any binding, because the DataProvider setter uses
            // the panel found here.
            Clear();

            mGrid = transform.GetComponentInChildren<UIGrid>();
            mScrollview = transform.GetComponentInChildren<UIScrollView>();

            mPanel = mScrollview.panel;
            mGrid.cellWidth = itemWidth;
            mGrid.cellHeight = itemHeight;
            mGrid.maxPerLine = maxPerLine;
            mGrid.enabled = false;

            this.visableSize = visableSize;
            // With zero slots no items are built, and the direction and maxPerLine settings below
            // are skipped.
            if (visableSize == 0)
            {
                Debug.Log(gameObject.name + " list's visableSize is zero!");
                return;
            }

            for (int i = 0; i < visableSize; i++)
            {
                T item = new T();

                item.Show(mGrid.transform);

                // Each item gets a collider to receive clicks and a UIDragScrollView so that drags
                // starting on an item scroll this list.
                if (item.gameObject.GetComponent<Collider>() == null)
                {
                    NGUITools.AddWidgetCollider(item.gameObject);
                }

                if (item.gameObject.GetComponent<UIDragScrollView>() == null)
                {
                    UIDragScrollView dragScrollView = item.gameObject.AddComponent<UIDragScrollView>();
                    dragScrollView.scrollView = mScrollview;
                }

                // Hidden until data is bound to it.
                item.IsActive = false;
                itemList.Add(item);
            }

            mScrollview.movement = direction;

            if (maxPerLine == 0)
            {
                maxPerLine = 1;
            }

            if (direction == UIScrollView.Movement.Horizontal)
            {
                maxPerLine = 1;
            }
        }



        public List<object> DataProvider
        {
            get
            {
                return data;
            }
            set
            {
                // Recycling is detached so OnMove does not run while items are rebound;
                // SetItemsValue or SetPos attaches it again.
                mPanel.onClipMove = null;

                data = value;

                // A coroutine cannot start on an inactive object, so the list is stored and bound
                // on the next OnEnable.
                if (!gameObject.activeInHierarchy)
                {
                    isHideState = true;
                    return;
                }

                pageSize = data.Count;

                SetItemsValue();

                // When all data fits the pool there is no recycling, and the scroll view manages
                // the bars. Otherwise the bars are detached from the scroll view, and this class
                // sets their size and position itself.
                if (pageSize == visableSize)
                {
                    mScrollview.horizontalScrollBar = horizontalScrollBar;
                    mScrollview.verticalScrollBar = verticalScrollBar;
                    mScrollview.showScrollBars = showScrollBars;
                }
                else
                {
                    mScrollview.horizontalScrollBar = null;
                    mScrollview.verticalScrollBar = null;
                }

                SetScrollBarSize();
            }
        }

        public void SetDataProvider<T>(List<T> sourceData, bool isResetPos = true, bool isCallback = true)
        {
            // Copies into a new List<object>, so Clear empties the copy and leaves the caller's
            // list alone.
            List<object> rsData = new List<object>();
            foreach (T one in sourceData)
            {
                object one1 = one;
                rsData.Add(one1);
            }

            this.isResetPos = isResetPos;
            this.isCallback = isCallback;

            DataProvider = rsData;
        }

        private void SetItemsValue()
        {
            // Slot i gets data index i. Removing then adding keeps exactly one OnSelectCallBack
            // subscription per item across repeated bindings, and slots without data are hidden
            // and unsubscribed.
            for (int i = 0; i < visableSize; i++)
            {
                if (i < pageSize)
                {
                    itemList[i].OnClick -= OnSelectCallBack;
                    itemList[i].OnClick += OnSelectCallBack;
                    SetOneItemValue(itemList[i], i);
                    // Ends at the last filled slot, min(pageSize, visableSize) - 1; with empty
                    // data it keeps its previous value.
                    mxShowIndex = i;
                }
                else
                {
                    itemList[i].gameObject.SetActive(false);
                    itemList[i].OnClick -= OnSelectCallBack;
                }
            }

            // Resetting runs the layout coroutine, which reattaches OnMove when it finishes;
            // otherwise OnMove is attached at once and the scroll position is kept. Empty data
            // always takes the second path.
            if (data.Count > 0 && isResetPos)
            {
                Reposition();
            }
            else
            {
                mPanel.onClipMove = OnMove;
            }
        }

        private IEnumerator SetPos()
        {
            // Each step waits a frame so the grid layout, and then the scroll view reset, settle
            // before the next step reads positions.
            yield return new WaitForEndOfFrame();

            mGrid.repositionNow = true;

            yield return new WaitForEndOfFrame();
            mScrollview.ResetPosition();

            yield return new WaitForEndOfFrame();


            mPanel.onClipMove = OnMove;


            // Only the first run records the baseline; later runs snap the panel back to it, so
            // the scroll math keeps one origin.
            if (isFirstMove)
            {
                isFirstMove = false;
                mStartClipOffset = mPanel.clipOffset;
                mStartPanelPos = mPanel.transform.localPosition;
            }
            else
            {
                mPanel.clipOffset = mStartClipOffset;
                mPanel.transform.localPosition = mStartPanelPos;
            }


            if (onReposition != null)
            {
                onReposition();
            }
        }

        public void Reposition()
        {
            // StartCoroutine cannot run on an inactive object, so the request is dropped.
            if (!gameObject.activeInHierarchy)
            {
                return;
            }

            StartCoroutine(SetPos());
        }

        private void SetOneItemValue(ListItem item, int index)
        {
            if (index >= data.Count)
            {
                item.gameObject.SetActive(false);
                return;
            }

            item.gameObject.SetActive(true);

            // pageSize is the count at binding, so this matters only if the data list has grown
            // since; the item stays visible with no data.
            if (index >= pageSize)
            {
                item.Data = null;
                return;
            }

            item.ItemIndex = index;

            item.Data = data[index];

            // Selection follows the data index, not the pool slot. A recycled item bound to the
            // selected index is highlighted again, and one bound elsewhere is cleared.
            if (index == selectedIndex)
            {
                OnSelectCallBack(item);
            }
            else
            {
                item.IsSelected = false;
            }
        }

        /// <summary>
        /// 修改列表item的数据，更新show
        /// </summary>
        public void UpdateItemData(int selectIndex, object itemData = null, bool isSelected = true)
        {
            if (itemData != null)
            {
                data[selectIndex] = itemData;
            }

            // Finds the pooled item that currently shows selectIndex; when none does, only the
            // data entry changes.
            foreach (ListItem item in itemList)
            {
                if (item.ItemIndex == selectIndex)
                {
                    // Selecting rebinds the item through SetOneItemValue, which routes it to
                    // OnSelectCallBack, so onChange may fire. Otherwise Data is set directly
                    // without touching the selection, and a null itemData leaves the item with no
                    // Data.
                    if (isSelected == true)
                    {
                        selectedIndex = selectIndex;
                        SetOneItemValue(item, selectIndex);

                    }
                    else
                    {
                        item.Data = itemData;
                    }
                    break;
                }
            }
        }

        private void OnSelectCallBack(object param)
        {
            // Reached from item clicks and from SetOneItemValue; items without Data are ignored.
            currentItem = (ListItem)param;

            if (currentItem == null || currentItem.Data == null)
            {
                return;
            }

            // The new item is marked before the previous one is cleared. Clicking the selected
            // item again changes nothing visible but still raises onChange.
            currentItem.IsSelected = true;
            if (lastItem != null && currentItem != lastItem)
            {
                lastItem.IsSelected = false;
            }
            lastItem = currentItem;
            selectedIndex = currentItem.ItemIndex;

            if (onChange != null && isCallback)
            {
                onChange();
            }
        }

        public void Clear()
        {
            // The DataProvider setter keeps the list it was given, so a list assigned directly is
            // emptied here too.
            data.Clear();

            mxShowIndex = 0;
            selectedIndex = 0;
            lastItem = null;
            currentItem = null;


            if (itemList != null && itemList.Count > 0)
            {
                // Walks backwards so each removal does not shift entries still to visit; every
                // pooled view is destroyed.
                for (int i = itemList.Count - 1; i >= 0; i--)
                {
                    ListItem item = itemList[i];
                    itemList.Remove(item);
                    item.Destroy();
                }
            }
        }

        public void ClearAllItem()
        {
            for (int i = itemList.Count - 1; i >= 0; i--)
            {
                ListItem item = itemList[i];


                // Only calls each item's Clear and keeps the pool; the base ListItem.Clear does
                // nothing.
                item.Clear();
            }
        }

        public void OnMove(UIPanel panel)
        {
            if (visableSize == pageSize)
            {
                return;
            }

            int moveDistance = direction == UIScrollView.Movement.Horizontal ? itemWidth : itemHeight;
            // Half the pool's span along the scroll axis. An item farther than this from the
            // viewport center moves by twice this value, the full span, to the other end. Example:
            // itemHeight 50, visableSize 12 and maxPerLine 2 give 6 lines and 50 * 0.5 * 6 = 150,
            // so items move by 300.
            float mScrollWidth = moveDistance * 0.5f * Mathf.FloorToInt(visableSize / maxPerLine);

            // Clip corners are brought into the panel's local space; the midpoint of corners 0 and
            // 2 is the viewport center that item local positions are compared with.
            Vector3[] worldCorners = mPanel.worldCorners;
            for (int i = 0; i < 4; i++)
            {
                Vector3 v = worldCorners[i];
                v = mPanel.transform.InverseTransformPoint(v);
                worldCorners[i] = v;
            }

            Vector3 center = Vector3.Lerp(worldCorners[0], worldCorners[2], 0.5f);

            if (direction == UIScrollView.Movement.Horizontal)
            {
                List<ListItem> tempItemList = new List<ListItem>();
                List<ListItem> tempItemLeftList = new List<ListItem>();
                List<ListItem> tempItemRightList = new List<ListItem>();

                // moveDirection records which side items overflowed on, with the last overflowing
                // item deciding. Insertion keeps tempItemLeftList in descending x and
                // tempItemRightList in ascending x.
                int moveDirection = 0;
                for (int i = 0; i < visableSize; i++)
                {
                    tempItemList.Add(itemList[i]);

                    Transform child = itemList[i].gameObject.transform;
                    float distance = child.localPosition.x - center.x;

                    if (distance < -mScrollWidth)
                    {
                        moveDirection = -1;
                    }
                    else if (distance > mScrollWidth)
                    {
                        moveDirection = 1;
                    }

                    if (i == 0)
                    {
                        tempItemLeftList.Add(itemList[i]);
                        tempItemRightList.Add(itemList[i]);
                    }

                    for (int j = 0; j < i; j++)
                    {
                        float temp1 = tempItemLeftList[j].gameObject.transform.localPosition.x;
                        if (child.localPosition.x <= temp1)
                        {
                            if (j == tempItemLeftList.Count - 1)
                            {
                                tempItemLeftList.Add(itemList[i]);
                            }
                        }
                        else
                        {
                            tempItemLeftList.Insert(j, itemList[i]);
                            break;
                        }
                    }

                    for (int j = 0; j < i; j++)
                    {
                        float temp1 = tempItemRightList[j].gameObject.transform.localPosition.x;
                        if (child.localPosition.x > temp1)
                        {
                            if (j == tempItemRightList.Count - 1)
                            {
                                tempItemRightList.Add(itemList[i]);
                            }
                        }
                        else
                        {
                            tempItemRightList.Insert(j, itemList[i]);
                            break;
                        }
                    }
                }

                // Items past the right edge are handled rightmost first, and those past the left
                // edge leftmost first, so each recycled item takes the next consecutive data
                // index.
                if (moveDirection == 1)
                {
                    tempItemList = tempItemLeftList;
                }
                else if (moveDirection == -1)
                {
                    tempItemList = tempItemRightList;
                }

                for (int i = 0; i < visableSize; i++)
                {
                    Transform t = tempItemList[i].gameObject.transform;
                    float distance = t.localPosition.x - center.x;

                    bool isNeedMove = false;

                    if (distance < -mScrollWidth)
                    {
                        // An item left behind on the left moves to the right end only while data
                        // remains past mxShowIndex, and it takes the next index.
                        if (mxShowIndex < (pageSize - 1))
                        {
                            isNeedMove = true;
                        }

                        if (isNeedMove)
                        {
                            t.localPosition += new Vector3(mScrollWidth * 2, 0, 0);
                            ++mxShowIndex;

                            SetOneItemValue(tempItemList[i], mxShowIndex);
                        }
                    }
                    else if (distance > mScrollWidth)
                    {
                        // An item past the right edge moves to the left end only while the shown
                        // window does not start at index 0. It takes the index just before the
                        // first shown one.
                        if (mxShowIndex > (visableSize - 1))
                        {
                            isNeedMove = true;
                        }

                        if (isNeedMove)
                        {
                            t.localPosition -= new Vector3(mScrollWidth * 2, 0, 0);
                            SetOneItemValue(tempItemList[i], mxShowIndex - visableSize);
                            --mxShowIndex;
                        }
                    }
                }
            }
            else //竖直
            {
                List<ListItem> tempItemList = new List<ListItem>();
                List<ListItem> tempItemLeftList = new List<ListItem>();
                List<ListItem> tempItemRightList = new List<ListItem>();

                int moveDirection = 0;

                // The same scheme on y, where y grows upward: tempItemLeftList ends up in
                // descending y and tempItemRightList in ascending y.
                for (int i = 0; i < visableSize; i++)
                {
                    tempItemList.Add(itemList[i]);

                    Transform child = itemList[i].gameObject.transform;
                    float distance = child.localPosition.y - center.y;

                    if (distance < -mScrollWidth)
                    {
                        moveDirection = -1;
                    }
                    else if (distance > mScrollWidth)
                    {
                        moveDirection = 1;
                    }
                    if (i == 0)
                    {
                        tempItemLeftList.Add(itemList[i]);
                        tempItemRightList.Add(itemList[i]);
                    }

                    for (int j = 0; j < i; j++)
                    {
                        float temp1 = tempItemLeftList[j].gameObject.transform.localPosition.y;
                        if (child.localPosition.y <= temp1)
                        {
                            if (j == tempItemLeftList.Count - 1)
                            {
                                tempItemLeftList.Add(itemList[i]);
                            }
                        }
                        else
                        {
                            tempItemLeftList.Insert(j, itemList[i]);
                            break;
                        }
                    }

                    for (int j = 0; j < i; j++)
                    {
                        float temp1 = tempItemRightList[j].gameObject.transform.localPosition.y;
                        if (child.localPosition.y > temp1)
                        {
                            if (j == tempItemRightList.Count - 1)
                            {
                                tempItemRightList.Add(itemList[i]);
                            }
                        }
                        else
                        {
                            tempItemRightList.Insert(j, itemList[i]);
                            break;
                        }
                    }
                }

                if (moveDirection == 1)
                {
                    tempItemList = tempItemLeftList;

                }
                else if (moveDirection == -1)
                {
                    tempItemList = tempItemRightList;
                }

                for (int i = 0; i < visableSize; i++)
                {
                    Transform t = tempItemList[i].gameObject.transform;
                    float distance = t.localPosition.y - center.y;

                    bool isNeedMove = false;
                    // An item far below the center moves to the top and takes the index before the
                    // first shown one, as the list scrolls back toward the start.
                    if (distance < -mScrollWidth)
                    {
                        if (mxShowIndex > visableSize - 1)
                        {
                            isNeedMove = true;
                        }

                        if (isNeedMove)
                        {
                            t.localPosition += new Vector3(0, mScrollWidth * 2, 0);
                            SetOneItemValue(tempItemList[i], mxShowIndex - visableSize);
                            --mxShowIndex;
                        }
                    }
                    else if (distance > mScrollWidth)
                    {
                        // An item far above the center moves to the bottom and takes the next
                        // index while data remains.
                        if (mxShowIndex < pageSize - 1)
                        {
                            isNeedMove = true;
                        }

                        if (isNeedMove)
                        {
                            t.localPosition -= new Vector3(0, mScrollWidth * 2, 0);
                            ++mxShowIndex;
                            SetOneItemValue(tempItemList[i], mxShowIndex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 设置滚动条的大小
        /// </summary>
        private void SetScrollBarSize()
        {
            if (pageSize == visableSize)
            {
                return;
            }

            // Bar size is the visible clip extent over the content extent. Example: clip height
            // 400 and 20 items of height 50 with maxPerLine 1 give 400 / 1000 = 0.4. The content
            // term uses integer division.
            float scrollSize = 0f;

            if (direction == UIScrollView.Movement.Vertical)
            {
                scrollSize = mPanel.finalClipRegion.w / (pageSize * itemHeight / maxPerLine);
            }
            else
            {
                scrollSize = mPanel.finalClipRegion.z / (pageSize * itemWidth / maxPerLine);
            }

            if (verticalScrollBar != null)
            {
                verticalScrollBar.barSize = scrollSize;
            }

            if (horizontalScrollBar != null)
            {
                horizontalScrollBar.barSize = scrollSize;
            }
        }

        /// <summary>
        /// 后期设置滚动条的位置以及大小。
        /// 适合clip moveability
        /// </summary>
        private void SetScrollBarPos()
        {
            // Position is the distance scrolled from the baseline over the scrollable range.
            // Example: 300 scrolled with content 1000 and clip 400 gives 300 / 600 = 0.5.
            // Horizontally the sign is flipped because content moves toward negative x.
            float scrollPos = 0f;
            if (direction == UIScrollView.Movement.Vertical)
            {
                scrollPos = (mPanel.transform.localPosition.y - mStartPanelPos.y) / (Mathf.FloorToInt(pageSize / maxPerLine) * itemHeight - mPanel.finalClipRegion.w);
            }
            else
            {
                scrollPos = (mStartPanelPos.x - mPanel.transform.localPosition.x) / (Mathf.FloorToInt(pageSize / maxPerLine) * itemWidth - mPanel.finalClipRegion.z);
            }

            if (verticalScrollBar != null)
            {
                verticalScrollBar.value = scrollPos;
            }

            if (horizontalScrollBar != null)
            {
                horizontalScrollBar.value = scrollPos;
            }


           
            // While the panel is pulled past either end, the vertical bar shrinks because the
            // overshoot is added to the extent; within range the normal size is restored. A zero
            // scrollSize leaves the bars untouched, so the horizontal bar size comes only from
            // SetScrollBarSize.
            float scrollSize = 0f;
            if (direction == UIScrollView.Movement.Vertical)
            {
                float totalHeight = Mathf.FloorToInt(pageSize / maxPerLine) * itemHeight;

                if (mPanel.clipOffset.y > mStartClipOffset.y)
                {
                    scrollSize = mPanel.finalClipRegion.w / (mPanel.clipOffset.y - mStartClipOffset.y + totalHeight);
                }
                else if (mPanel.clipOffset.y < mStartClipOffset.y - totalHeight + mPanel.finalClipRegion.w)
                {
                    scrollSize = mPanel.finalClipRegion.w / (mStartClipOffset.y - mPanel.clipOffset.y + mPanel.finalClipRegion.w);
                }
                else
                {
                    SetScrollBarSize();
                }
            }

            if (verticalScrollBar != null && scrollSize != 0)
            {
                verticalScrollBar.barSize = scrollSize;
            }

            if (horizontalScrollBar != null && scrollSize != 0)
            {
                horizontalScrollBar.barSize = scrollSize;
            }
        }

        /// <summary>
        /// 设置滚动条的位置
        /// </summary>
        private void LateUpdate()
        {
            // Only lists that recycle items drive their own bars.
            if (pageSize == visableSize)
            {
                return;
            }

            SetScrollBarPos();

            if (!Application.isPlaying)
            {
                return;
            }

            float deltaTime = RealTime.deltaTime;

            // Fade the scroll bars if visibility is requested
            if (showScrollBars != UIScrollView.ShowCondition.Always)
            {
                if (verticalScrollBar || horizontalScrollBar)
                {
                    bool vertical = false;
                    bool horizontal = false;

                    // WhenDragging shows the bars only while the scroll view has momentum, and the
                    // axes shown follow the scroll view's own need to move.
                    if (showScrollBars != UIScrollView.ShowCondition.WhenDragging || mScrollview.currentMomentum.magnitude > 0.01f)
                    {
                        vertical = mScrollview.shouldMoveVertically;
                        horizontal = mScrollview.shouldMoveHorizontally;
                    }

                    if (verticalScrollBar)
                    {
                        float alpha = verticalScrollBar.alpha;
                        // Fades in at 6 per second and out at 3 per second, so a full fade-in
                        // takes about 1/6 s and a fade-out about 1/3 s.
                        alpha += vertical ? deltaTime * 6f : -deltaTime * 3f;
                        alpha = Mathf.Clamp01(alpha);

                        if (verticalScrollBar.alpha != alpha)
                        {
                            verticalScrollBar.alpha = alpha;
                        }
                    }

                    if (horizontalScrollBar)
                    {
                        float alpha = horizontalScrollBar.alpha;
                        alpha += horizontal ? deltaTime * 6f : -deltaTime * 3f;
                        alpha = Mathf.Clamp01(alpha);

                        if (horizontalScrollBar.alpha != alpha)
                        {
                            horizontalScrollBar.alpha = alpha;
                        }
                    }
                }
            }
        }
    }
}
