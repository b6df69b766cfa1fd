// Stand-in for Unity's UI and event system (not Unity): UI behaviours, pointer events, the canvas
// layout pass with VerticalLayoutGroup and ContentSizeFitter, for a screen-space overlay canvas.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public class RectOffset
    {
        public int left, right, top, bottom;
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// With no camera (an overlay canvas) screen points are world points.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = screenPoint - (Vector2)rect.position;
            return true;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public class PointerEventData
    {
        public enum InputButton
        {
            Left = 0,
            Right = 1,
        }

        public InputButton button;
        public Vector2 position;
        public Camera pressEventCamera;
    }

    public class UIBehaviour : MonoBehaviour
    {
        protected virtual void OnEnable()
        {
        }

        public virtual bool IsActive() => isActiveAndEnabled;

        public bool IsDestroyed() => this == null;
    }

    /// <summary>
    /// Receives the event system's pointer and drag events; the trigger entries of the editor are
    /// not kept.
    /// </summary>
    public class EventTrigger : MonoBehaviour
    {
        public virtual void OnPointerDown(PointerEventData eventData)
        {
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>
    /// Pointer states are not drawn, so press and release do nothing more here.
    /// </summary>
    public class Selectable : UIBehaviour
    {
        public virtual void OnPointerDown(PointerEventData eventData)
        {
        }

        public virtual void OnPointerUp(PointerEventData eventData)
        {
        }
    }

    public class Button : Selectable
    {
        public UnityEvent onClick { get; set; } = new UnityEvent();

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData.button == PointerEventData.InputButton.Left && IsActive())
                onClick.Invoke();
        }
    }

    public enum CanvasUpdate
    {
        PostLayout = 2,
    }

    public interface ICanvasElement
    {
        void Rebuild(CanvasUpdate executing);
        Transform transform { get; }
        void LayoutComplete();
        void GraphicUpdateComplete();
        bool IsDestroyed();
    }

    public static class CanvasUpdateRegistry
    {
        static readonly List<ICanvasElement> layoutQueue = new List<ICanvasElement>();

        public static void RegisterCanvasElementForLayoutRebuild(ICanvasElement element)
        {
            if (!layoutQueue.Contains(element)) layoutQueue.Add(element);
        }

        /// <summary>
        /// The layout pass at the end of each frame: sizes, then positions, then the registered
        /// elements' PostLayout rebuild, once each.
        /// </summary>
        internal static void PerformUpdate()
        {
            var live = Engine.objects.Where(o => o.activeInHierarchy).ToList();
            foreach (var fitter in live.Select(o => o.GetComponent<ContentSizeFitter>()).Where(f => f != null && f.enabled))
                fitter.SetLayout();
            foreach (var group in live.Select(o => o.GetComponent<VerticalLayoutGroup>()).Where(g => g != null && g.enabled))
                group.SetLayout();
            var queue = layoutQueue.ToList();
            layoutQueue.Clear();
            foreach (var element in queue.Where(e => !e.IsDestroyed()))
                element.Rebuild(CanvasUpdate.PostLayout);
            foreach (var element in queue.Where(e => !e.IsDestroyed()))
                element.LayoutComplete();
        }
    }

    public static class LayoutRebuilder
    {
        /// <summary>
        /// Every layout is rebuilt in each frame's layout pass, so marking needs nothing more.
        /// </summary>
        public static void MarkLayoutForRebuild(RectTransform rect)
        {
        }
    }

    /// <summary>
    /// Stacks its active children from the top: each child's top sits padding.top, plus the heights
    /// and spacing of the children above it, below the top of this rect.
    /// </summary>
    public class VerticalLayoutGroup : UIBehaviour
    {
        public RectOffset padding { get; set; } = new RectOffset();

        public float spacing { get; set; }

        internal IEnumerable<RectTransform> Rows() =>
            Enumerable.Range(0, transform.childCount).Select(transform.GetChild).OfType<RectTransform>().Where(c => c.gameObject.activeSelf);

        internal float PreferredHeight()
        {
            var rows = Rows().ToList();
            return padding.top + padding.bottom + rows.Sum(r => r.rect.height) + spacing * System.Math.Max(0, rows.Count - 1);
        }

        internal void SetLayout()
        {
            float y = padding.top;
            foreach (var row in Rows())
            {
                var r = row.rect;
                row.anchorMin = row.anchorMax = Vector2.up;
                row.anchoredPosition = new Vector2(padding.left + row.pivot.x * r.width, -(y + (1 - row.pivot.y) * r.height));
                y += r.height + spacing;
            }
        }
    }

    public class ContentSizeFitter : UIBehaviour
    {
        public enum FitMode
        {
            Unconstrained = 0,
            PreferredSize = 2,
        }

        public FitMode horizontalFit { get; set; }

        public FitMode verticalFit { get; set; }

        internal void SetLayout()
        {
            var group = GetComponent<VerticalLayoutGroup>();
            if (verticalFit != FitMode.PreferredSize || group == null) return;
            var rt = (RectTransform)transform;
            var parentHeight = rt.parent is RectTransform p ? p.rect.height * (rt.anchorMax.y - rt.anchorMin.y) : 0;
            rt.sizeDelta = new Vector2(rt.sizeDelta.x, group.PreferredHeight() - parentHeight);
        }
    }
}
