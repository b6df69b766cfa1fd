/*
 * Shows a long vertical data list while keeping only enough row objects to fill the viewport,
 * recycling them as the list scrolls. Visible rows form a chain of VerticalItem nodes starting at
 * FirstItem. Dragging, inertia and the edge spring move a virtual position, FakeContentPos, which
 * SetContentAnchoredPosition maps onto the real content offset. Update then drops rows far out of
 * view and adds rows near the edges, and the OnDataChanged callback fills each row given a new
 * data index. Detached rows wait in a pool queue for reuse.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Utils.Time;

namespace UnityEngine.UI
{
    [AddComponentMenu("Event/M Vertical Scroll Rect")]
    public class M_VerticalScrollRect : UIBehaviour, IBeginDragHandler, IEventSystemHandler, IEndDragHandler, IDragHandler, ICanvasElement
    {
        #region 计算器属性

        private enum Direction
        {
            None = 0,
            UP = 1,
            Down = 2,
        }

        /// <summary>
        /// Height per row used by the initial fill and by ContentAllOffset, which both assume every
        /// row is this tall plus Spacing.
        /// </summary>
        public float ItemHeight = 164;


        [SerializeField] private RectTransform m_Viewport;

        [NonSerialized] private RectTransform m_Rect;

        /// <summary>
        /// The content of the scroll area.
        /// </summary>
        [SerializeField] private RectTransform m_Content;

        private RectTransform m_ViewRect;


        public RectTransform viewport
        {
            get { return m_Viewport; }
            set
            {
                m_Viewport = value;
                SetDirtyCaching();
            }
        }

        RectTransform rectTransform
        {
            get
            {
                if (m_Rect == null)
                    m_Rect = GetComponent<RectTransform>();
                return m_Rect;
            }
        }

        public RectTransform content
        {
            get { return m_Content; }
            set { m_Content = value; }
        }

        /// <summary>
        /// Falls back to this object's own RectTransform when no viewport is assigned.
        /// SetDirtyCaching clears the cache so a new viewport is picked up.
        /// </summary>
        protected RectTransform viewRect
        {
            get
            {
                if (m_ViewRect == null)
                    m_ViewRect = m_Viewport;
                if (m_ViewRect == null)
                    m_ViewRect = (RectTransform) transform;
                return m_ViewRect;
            }
        }

        /// <summary>
        /// The capable movement types within the scroll rect.
        /// </summary>
        public enum MovementType
        {
            /// <summary>
            /// Unrestricted movement -- can scroll forever
            /// </summary>
            Unrestricted, // Unrestricted movement -- can scroll forever

            /// <summary>
            /// Restricted but flexible -- can go past the edges, but springs back in place
            /// </summary>
            Elastic, // Restricted but flexible -- can go past the edges, but springs back in place
        }

        /// <summary>
        /// Row prefab. GetItem instantiates it whenever the pool is empty.
        /// </summary>
        [SerializeField] public RectTransform Item;

        [SerializeField] private MovementType m_MovementType = MovementType.Elastic;

        /// <summary>
        /// Should movement inertia be used.
        /// </summary>
        [SerializeField] private bool m_Inertia = true;

        /// <summary>
        /// The elasticity to use when the content moves beyond its normal bounds.
        /// </summary>
        [SerializeField] private float m_Elasticity = 0.1f;

        /// <summary>
        /// The amount of deceleration to apply to the content after interacting stops.
        /// </summary>
        [SerializeField] private float DecelerationRate = (0.135f);

        /// <summary>
        /// The velocity of the content when the user interacts with it.
        /// </summary>
        private float m_Velocity;

        /// <summary>
        /// The currently touching at the moment?
        /// </summary>
        private bool m_Dragging;

        protected Vector2 m_ContentStartPosition = Vector2.zero;
        private Vector2 m_PointerStartLocalCursor = Vector2.zero;
        private Vector2 localCursor;

        private Vector2 m_PrevPosition = Vector2.zero;
        private Bounds m_ContentBounds;
        private Bounds m_ViewBounds;


        /// <summary>
        /// Reused buffer for the content's four world corners in GetBounds.
        /// </summary>
        private readonly Vector3[] m_Corners = new Vector3[4];

        private const int topNumber = 1;
        private const int bottomNumber = 1;

        #endregion


        /// <summary>
        /// Pool of detached rows. DisposeItem enqueues into it and GetItem dequeues from it.
        /// </summary>
        private Queue<VerticalItem> verticalItems = new Queue<VerticalItem>();

        public delegate void m_OnValueChanged(Vector2 FakeContentPos);

        // Private Fields

        private m_OnValueChanged onValueChanged;

        #region 滑动逻辑数据

        private VerticalLayoutGroup verticalLayoutGroup;
        private RectOffset padding;
        /// <summary>
        /// Virtual scroll position over the whole data list. Its y grows as the list scrolls toward
        /// later rows, and only y is ever set.
        /// </summary>
        private Vector2 FakeContentPos { get; set; } = Vector2.zero;
        private float Spacing;

        private int _itemNum;

        /// <summary>
        /// Assigning clears the list and refills it starting from data index 0 at the top.
        /// </summary>
        public int ItemNum
        {
            set
            {
                _itemNum = value;

                SetItemCount(_itemNum);
            }
            get { return _itemNum; }
        }

        #endregion

        /// <summary>
        /// The height of the viewport.
        /// </summary>
        private float viewportHeight => viewport.rect.height;

        /// <summary>
        /// Reference to the first item in the chain of listed visible items belonging to this rect.
        /// </summary>
        private VerticalItem FirstItem;

        /// <summary>
        /// Reference to the last item in the chain of listed visible items belonging to this rect.
        /// </summary>
        private VerticalItem EndItem
        {
            // Walks the chain from FirstItem on every read, giving up with an error and returning
            // null after 100 hops.
            get
            {
                var i = 0;
                if (FirstItem != null)
                {
                    var preItem = FirstItem;
                    while (preItem.Next != null)
                    {
                        i++;
                        preItem = preItem.Next;
                        if (i > 100)
                        {
                            Debug.LogError(" 死循环检测 ， 超过 100 次了 ");
                            return null;
                        }
                    }

                    return preItem;
                }

                return null;
            }
        }

        #region Callbacks

        // Delegate to be used with DataChanged
        public delegate void DataChangeCB(VerticalItem _item);

        // If datachanged property is set, its delegate will be called when an item is switched.
        private DataChangeCB dataChangedCb;

        #endregion

        /// <summary>
        /// Makes sure the content has a VerticalLayoutGroup and a ContentSizeFitter with preferred
        /// vertical size, so rows stack by themselves and the content's height equals their total.
        /// Padding and spacing are cached here, so later edits to the layout group only take effect
        /// after the component is re-enabled.
        /// </summary>
        protected override void OnEnable()
        {
            base.OnEnable();

            verticalLayoutGroup = content.GetComponent<VerticalLayoutGroup>();
            if (verticalLayoutGroup == null)
            {
                verticalLayoutGroup = content.gameObject.AddComponent<VerticalLayoutGroup>();
            }

            var g = content.GetComponent<ContentSizeFitter>();
            if (g == null)
            {
                g = content.gameObject.AddComponent<ContentSizeFitter>();
            }

            g.horizontalFit = ContentSizeFitter.FitMode.Unconstrained;
            g.verticalFit = ContentSizeFitter.FitMode.PreferredSize;

            padding = verticalLayoutGroup.padding;
            Spacing = verticalLayoutGroup.spacing;
        }

        /// <summary>
        /// Starts a new chain at the list's top, then adds rows until their total height passes the
        /// viewport. Example: top padding 0, spacing 10, height 164, viewport 500 gives 174, 348,
        /// 522, so three rows, the last partly visible.
        /// </summary>
        private void SetItemCount(int _itemCount)
        {
            var childCount = content.childCount;
            if (childCount != 0)
            {
                for (int i = 0; i < childCount; i++)
                {
                    Destroy(content.GetChild(i).gameObject);
                }
            }

            FirstItem = null;
            FakeContentPos = Vector2.zero;
            // Both positions restart at zero, so the first row sits at the viewport top and
            // ContentAllOffset is zero once FirstItem is index 0.
            RealContentPos = new Vector2(RealContentPos.x, 0);
            float height = padding.top;
            for (int i = 0; i < _itemCount; i++)
            {
                height += Spacing + ItemHeight;
                AddItem(i);
                if (height > viewportHeight)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Links the new row after the current last one, so rows made here appear in data order.
        /// The data callback is invoked directly, so OnDataChanged must be called before ItemNum is
        /// set.
        /// </summary>
        private VerticalItem AddItem(int dataIndex)
        {
            var newItem = GetItem();
            if (FirstItem == null)
            {
                FirstItem = newItem;
            }
            else
            {
                EndItem.Next = newItem;
            }

            newItem.SetDataIndex(dataIndex);
            dataChangedCb(newItem);
            return newItem;
        }

        #region 滑动相关接口 OnDrag

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
                return;
            // Records the pointer in viewport space and the virtual position at drag start. OnDrag
            // measures movement from these values, not frame to frame, and velocity is cleared so
            // inertia starts fresh.
            m_PointerStartLocalCursor = Vector2.zero;
            RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position,
                eventData.pressEventCamera, out m_PointerStartLocalCursor);
            m_ContentStartPosition = FakeContentPos;
            m_Dragging = true;
            m_Velocity = 0;
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (!m_Dragging)
            {
                return;
            }

            if (eventData.button != PointerEventData.InputButton.Left)
                return;

            if (!IsActive())
                return;

            if (!RectTransformUtility.ScreenPointToLocalPointInRectangle(viewRect, eventData.position,
                    eventData.pressEventCamera, out localCursor))
            {
                return;
            }

            // Only the vertical component is kept. Nothing resists dragging past the ends; the
            // spring in LateUpdate only acts after release.
            Vector2 pointerDelta = localCursor - m_PointerStartLocalCursor;
            Vector2 position = (m_ContentStartPosition + pointerDelta);
            FakeContentPos = new Vector2(0, position.y);
            SetContentAnchoredPosition(FakeContentPos);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (eventData.button != PointerEventData.InputButton.Left)
                return;
            m_Dragging = false;
        }

        #endregion

        #region Item 列表移除添加， 获取添加， 以及数据刷新等

        private void Update()
        {
            if (!OpenLateUpdate)
                return;
            var EndItem = this.EndItem;

            var IsEnd = IsDataEnd(EndItem);

            var IsStart = IsDataFirst(FirstItem);
            // The spring is needed only while the first or last data row is in the chain. In
            // between, movement is Unrestricted, so CalculateOffset returns zero and there is no
            // edge pull.
            if (IsEnd || IsStart)
            {
                movementType = MovementType.Elastic;
            }
            else
                movementType = MovementType.Unrestricted;


            if (!IsEnd)
            {
                // a is roughly one row slot. RealContentPos.y is how far the content has moved up
                // past the viewport top, so a value over 2a means the first row is at least one
                // slot out of view.
                var a = FirstItem.ItemHeight + padding.top + Spacing;

                var distance = RealContentPos.y;
                if (distance > 2 * a)
                {
                    // Remove First Item, if it is currently out of view
                    RemoveFirst();
                    // After the removal FirstItem's index rises, ContentAllOffset grows by
                    // ItemHeight plus Spacing, and the content is moved down by that amount, so
                    // the visible rows keep their places on screen.
                    SetContentAnchoredPosition(FakeContentPos);
                }


                // Content height minus scroll minus viewport height is how much content lies below
                // the viewport bottom. When that is under one slot, a row is appended.
                if ((content.rect.height - RealContentPos.y - viewportHeight ) < 1 * a)
                {
                    AddAtEnd();
                }
            }

            if (!IsStart)
            {
                var a = FirstItem.ItemHeight + padding.top + Spacing;


                // Rows are removed at 2a but added at 1a. After a row is taken off one end, the
                // remaining margin still exceeds the add threshold, so the same pass does not put
                // it back.
                if ((content.rect.height - RealContentPos.y - viewportHeight) > 2 * a)
                {
                    RemoveEnd();
                }

                if (RealContentPos.y < 1 * a)
                {
                    // Prepending lowers FirstItem's index, so the real position is raised by one
                    // slot to keep the rows in place.
                    AddAtFirst();
                    SetContentAnchoredPosition(FakeContentPos);
                }
            }
        }

        private void LateUpdate()
        {
            if (!OpenLateUpdate)
                return;
            // Unscaled time keeps scrolling moving while the game's time scale is changed or zero.
            var deltaTime = Time.unscaledDeltaTime;
            // The offset uses the bounds cached by the last UpdatePrevData, so it reflects the
            // previous change of position.
            Vector2 Offset = CalculateOffset(Vector2.zero);
            if (!m_Dragging
                && (Offset != Vector2.zero || m_Velocity != 0))
            {
                //-----弹性回弹
                var position = FakeContentPos.y;
                if (movementType == MovementType.Elastic && Offset.y != 0)
                {
                    // 回弹速度
                    float speed = m_Velocity;
                    //回弹时间
                    float smoothTime = m_Elasticity;
                    // SmoothDamp eases toward the edge over about m_Elasticity seconds. Speeds
                    // under 1 are treated as stopped.
                    position = Mathf.SmoothDamp(FakeContentPos.y, FakeContentPos.y + Offset.y, ref speed, smoothTime,
                        Mathf.Infinity, deltaTime);
                    if (Mathf.Abs(speed) < 1)
                        speed = 0;
                    m_Velocity = speed;
                }
                else if (m_Inertia) //-----惯性模拟
                {
                    // DecelerationRate is the fraction of speed kept per second, independent of
                    // frame rate. At 0.135, a speed of 1000 units per second drops to 135 after
                    // one second.
                    m_Velocity *= Mathf.Pow(DecelerationRate, deltaTime);
                    if (Mathf.Abs(m_Velocity) < 1)
                        m_Velocity = 0;
                    position += m_Velocity * deltaTime;
                }
                else
                {
                    m_Velocity = 0;
                }


                FakeContentPos = new Vector2(0, position);

                SetContentAnchoredPosition(FakeContentPos);
            }


            if (m_Dragging && m_Inertia)
            {
                // While dragging, velocity is estimated from this frame's movement and blended in
                // with factor deltaTime times 10, about 0.17 at 60 frames per second, so a release
                // carries a smoothed speed.
                float newVelocity = (FakeContentPos.y - m_PrevPosition.y) / deltaTime;
                m_Velocity = Mathf.Lerp(m_Velocity, newVelocity, deltaTime * 10);
            }

            // The callback and the bounds refresh only when the virtual position changed this
            // frame.
            if (FakeContentPos != m_PrevPosition)
            {
                UpdatePrevData();
            }
        }

        /// <summary>
        /// Sets the anchored position of the content.
        /// </summary>
        /// <param name="fakePosition"></param>
        ///  fakePosition 负数 , 就是一直往 上 偏移， 而 RealPosition 就是 规范的 一直都是小于 0 的数。
        ///  RealPosition + AllOffset = fakePosition ;
        private void SetContentAnchoredPosition(Vector2 fakePosition)
        {
            // Example: ItemHeight 164, Spacing 10 and FirstItem index 3 give an offset of 522, so
            // a virtual y of 600 puts the content at 78.
            RealContentPos = new Vector2(RealContentPos.x, fakePosition.y - ContentAllOffset());
        }

        private Vector2 RealContentPos
        {
            get { return content.anchoredPosition; }
            set
            {
                content.anchoredPosition = value;
            }
        }

        #endregion

        #region 数据变化

        /// <summary>
        /// When false, Update and LateUpdate return at once, freezing recycling, inertia and
        /// springing, but drags still move the content.
        /// </summary>
        private bool OpenLateUpdate { get; set; } = true;

        public void SetLateUpdateState(bool _state)
        {
            if (_state == false)
            {
                StopMovement();
            }


            OpenLateUpdate = _state;
        }

        #endregion

        /// <summary>
        /// Stores the position LateUpdate compares against, passes the virtual position to the
        /// value-changed callback, and recaches the view and content bounds in viewport space.
        /// </summary>
        protected void UpdatePrevData()
        {
            if (m_Content == null)
                m_PrevPosition = Vector2.zero;
            else
            {
                m_PrevPosition = FakeContentPos;
                //--------------Scroll Callback-------------------------
                onValueChanged?.Invoke(FakeContentPos);
            }

            m_ViewBounds = new Bounds(viewRect.rect.center, viewRect.rect.size);
            m_ContentBounds = GetBounds();
        }

        #region AddItem Or RemoveItem

        /// <summary>
        /// The removed row goes to the pool, and the layout group closes the gap it leaves.
        /// </summary>
        private void RemoveFirst()
        {
            var item = FirstItem;
            FirstItem = item.Next;
            item.Next = null;

            DisposeItem(item);
        }

        private void AddAtEnd()
        {
            var item = GetItem();

            var preItem = EndItem;

            // The new row takes the next data index and is placed last among the content's
            // children, so the layout stacks it at the bottom.
            var preIndex = preItem.dataIndex;
            item.SetDataIndex(preIndex + 1);
            item.SetSiblingIndex(content.childCount - 1);

            preItem.Next = item;

            dataChangedCb?.Invoke(item);
        }

        private void RemoveEnd()
        {
            // EndItem is read before unlinking, and UnlinkEnd then clears the link to it from the
            // row before.
            var item = EndItem;
            item.Reset();

            UnlinkEnd();
            DisposeItem(item);
        }

        private void AddAtFirst()
        {
            var item = GetItem();
            item.SetDataIndex(FirstItem.dataIndex - 1);
            // Sibling index 0 makes the layout put the row at the top.
            item.SetSiblingIndex(0);
            item.Next = FirstItem;
            FirstItem = item;
            dataChangedCb?.Invoke(item);
        }

        /// <summary>
        /// Finds the row before the last one and cuts its link.
        /// </summary>
        private void UnlinkEnd()
        {
            var i = 0;
            if (FirstItem != null)
            {
                var preItem = FirstItem;
                while (preItem.Next.Next != null)
                {
                    i++;
                    preItem = preItem.Next;
                    if (i > 100)
                    {
                        Debug.LogError(" 移除最后一个  死循环检测 ， 超过 100 次了 ");
                    }
                }

                preItem.Next = null;
            }
        }

        #endregion

        /// <summary>
        /// A missing item counts as being at an edge, so an empty chain keeps the spring active and
        /// skips both recycling blocks in Update.
        /// </summary>
        private bool IsDataFirst(VerticalItem item)
        {
            if (item == null)
                return true;
            return item.dataIndex == 0;
        }

        private bool IsDataEnd(VerticalItem item)
        {
            if (item == null)
                return true;
            return item.dataIndex == ItemNum - 1;
        }

        #region 外部控制

        public void OnDataChanged(DataChangeCB _dataChangeCb)
        {
            dataChangedCb = _dataChangeCb;
        }

        public void OnValueChange(m_OnValueChanged _valueChange)
        {
            onValueChanged = _valueChange;
        }

        #endregion


        #region 缓存池

        /// <summary>
        /// Rows come from the pool when it has any. Either way, Active puts them under the content.
        /// </summary>
        private VerticalItem GetItem()
        {
            VerticalItem result;
            if (verticalItems.Count == 0)
            {
                var item = Instantiate(Item).transform.GetComponent<RectTransform>();
                result = new VerticalItem(viewport, content, item);
            }
            else
            {
                result = verticalItems.Dequeue();
            }

            result.Active();
            return result;
        }

        /// <summary>
        /// A row that is already pooled is logged instead of being enqueued twice.
        /// </summary>
        private void DisposeItem(VerticalItem _item)
        {
            if (!verticalItems.Contains(_item))
            {
                _item.Reset();
                verticalItems.Enqueue(_item);
            }
            else
                Debug.LogError(" 已经包含 此元素了 ？？" + _item);
        }

        #endregion //*************


        #region  精简的 属性和方法

        /// <summary>
        /// Virtual height of the rows above FirstItem, assuming each one is ItemHeight tall plus
        /// Spacing.
        /// </summary>
        private float ContentAllOffset()
        {
            return FirstItem.dataIndex * (ItemHeight + Spacing);
        }

        /// <summary>
        /// Helper function to get the visible bounds of the scroll view.
        /// </summary>
        private Bounds GetBounds()
        {
            if (content == null)
                return new Bounds();

            content.GetWorldCorners(m_Corners);
            var viewWorldToLocalMatrix = viewRect.worldToLocalMatrix;
            return InternalGetBounds(m_Corners, ref viewWorldToLocalMatrix);
        }


        /// <summary>
        /// Maps the four corners into the view's local space and returns the box that spans them.
        /// </summary>
        internal static Bounds InternalGetBounds(Vector3[] corners, ref Matrix4x4 viewWorldToLocalMatrix)
        {
            var vMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            var vMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);

            for (int j = 0; j < 4; ++j)
            {
                var v = viewWorldToLocalMatrix.MultiplyPoint3x4(corners[j]);
                vMin = Vector3.Min(v, vMin);
                vMax = Vector3.Max(v, vMax);
            }

            var bounds = new Bounds(vMin, Vector3.zero);
            bounds.Encapsulate(vMax);
            return bounds;
        }

        /// <summary>
        /// Calculates the offset needed to bring the content back into the view.
        /// </summary>
        protected Vector2 CalculateOffset(Vector2 delta)
        {
            return InternalCalculateOffset(ref m_ViewBounds, ref m_ContentBounds, false, transform, movementType,
                ref delta);
        }

        /// <summary>
        /// A topOffset above 0.001 means the content's top has come down inside the view, and the
        /// positive offset moves it back up. Otherwise a bottomOffset below -0.001 means a gap
        /// under the content and gives a negative offset. Example: a view from -500 to 0 and
        /// content from -400 to 50 give an offset of -100.
        /// </summary>
        internal static Vector2 InternalCalculateOffset(ref Bounds viewBounds, ref Bounds contentBounds,
            bool horizontal, bool vertical, MovementType movementType, ref Vector2 delta)
        {
            Vector2 offset = Vector2.zero;
            if (movementType == MovementType.Unrestricted)
                return offset;

            Vector2 min = contentBounds.min;
            Vector2 max = contentBounds.max;

            if (vertical)
            {
                min.y += delta.y;
                max.y += delta.y;

                const float hiddenMin = 0.001f;
                const float hiddenMax = -0.001f;

                // Offset to ease back into the UI view. This is an adjust offset used for Horizontal & Vertical.
                float topOffset = viewBounds.max.y - max.y;
                float bottomOffset = viewBounds.min.y - min.y;

                if (topOffset > hiddenMin) //向下滑动
                    offset.y = topOffset;
                else if (bottomOffset < hiddenMax) // <0 向上滑动
                    offset.y = bottomOffset;
            }

            return offset;
        }

        /// <summary>
        /// Sets the dirty caching.
        /// </summary>
        protected void SetDirtyCaching()
        {
            // Acts only while active: it registers for the canvas rebuild that calls Rebuild and
            // marks the layout dirty.
            if (!IsActive())
                return;


            CanvasUpdateRegistry.RegisterCanvasElementForLayoutRebuild(this);
            LayoutRebuilder.MarkLayoutForRebuild(rectTransform); //打脏 通知布局组件重刷

            m_ViewRect = null;
        }

        public MovementType movementType
        {
            get => m_MovementType;
            set => m_MovementType = value;
        }

        public bool inertia
        {
            set => m_Inertia = value;
            get => m_Inertia;
        }

        /// <summary>
        /// Stops the scroll rect.
        /// </summary>
        public virtual void StopMovement()
        {
            m_Velocity = 0;
        }

        #endregion


        #region ICanvasElement

        public void Rebuild(CanvasUpdate executing)
        {
            // After layout, the bounds are recached so the spring sees the new content size.
            if (executing == (CanvasUpdate.PostLayout))
            {
                UpdatePrevData();
            }
        }

        public void LayoutComplete()
        {
        }

        public void GraphicUpdateComplete()
        {
        }

        Transform ICanvasElement.transform => transform;

        #endregion
    }


    /// <summary>
    /// Wraps one row's RectTransform together with its data index and the Next link that forms the
    /// visible chain.
    /// </summary>
    public class VerticalItem
    {
        public RectTransform Item;

        public float ItemHeight { get; private set; }

        public int dataIndex { get; private set; }
        public VerticalItem Next;

        private readonly RectTransform content;
        private readonly RectTransform viewport;


        public VerticalItem(RectTransform _viewport, RectTransform _content, RectTransform _item)
        {
            Item = _item;
            viewport = _viewport;
            content = _content;
            // Height is read once, from the row's size at creation.
            ItemHeight = _item.sizeDelta.y;
        }

        public void SetDataIndex(int _index)
        {
            dataIndex = _index;
        }

        public void SetSiblingIndex(int _index)
        {
            Item.SetSiblingIndex(_index);
        }

        /// <summary>
        /// Reparents the row under the content without keeping its world position, then sets unit
        /// scale, a top-left pivot and centered anchors.
        /// </summary>
        public void Active()
        {
            Item.SetParent(content, false);
            Item.localScale = Vector3.one;
            Item.pivot = new Vector2(0, 1);
            Item.anchorMin = new Vector2(0.5f, 0.5f);
            Item.anchorMax = new Vector2(0.5f, 0.5f);
        }

        /// <summary>
        /// Moves the row out of the content to the content's parent and far from the content area,
        /// so the layout group no longer counts it.
        /// </summary>
        public void Reset()
        {
            Item.SetParent(content.parent, false);
            Item.anchoredPosition = new Vector2(-5000, -5000);
        }
    }
}
