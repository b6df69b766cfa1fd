// Stand-in for Unity's Transform and RectTransform (not Unity). Plain: a child's world position is
// its parent's plus its local position (rotation and scale are kept, not composed). A rect's pivot
// sits at its parent's rect point given by its anchors, plus anchoredPosition.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform m_Parent;
        Vector3 m_LocalPosition;

        public virtual Vector3 localPosition
        {
            get => m_LocalPosition;
            set => m_LocalPosition = value;
        }

        public Vector3 position
        {
            get => m_Parent is null ? localPosition : m_Parent.position + localPosition;
            set => localPosition = m_Parent is null ? value : value - m_Parent.position;
        }

        public Quaternion rotation { get; set; } = Quaternion.identity;

        public Vector3 localScale { get; set; } = Vector3.one;

        public Transform parent => m_Parent;

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            if (ReferenceEquals(parent, m_Parent)) return;
            var world = position;
            bool wasActive = gameObject.activeInHierarchy;
            bool willBeActive = gameObject.activeSelf && (parent is null || parent.gameObject.activeInHierarchy);
            if (wasActive && !willBeActive) gameObject.Deactivate();
            m_Parent?.children.Remove(this);
            m_Parent = parent;
            parent?.children.Add(this);
            if (worldPositionStays) position = world;
            if (!wasActive && willBeActive) gameObject.Activate();
        }

        public int childCount => children.Count;

        public Transform GetChild(int index) => children[index];

        public void SetSiblingIndex(int index)
        {
            // A root transform keeps its order here, whereas Unity reorders root objects within
            // the scene.
            if (m_Parent is null) return;
            m_Parent.children.Remove(this);
            m_Parent.children.Insert(Mathf.Clamp(index, 0, m_Parent.children.Count), this);
        }

        /// <summary>
        /// A child by name, or a path of names separated by '/'.
        /// </summary>
        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                t = t.children.Find(c => c.gameObject.name == part);
                if (t is null) return null;
            }
            return t;
        }

        /// <summary>
        /// This is only the inverse of the world translation; Unity's matrix also undoes the world
        /// rotation and scale.
        /// </summary>
        public Matrix4x4 worldToLocalMatrix => Matrix4x4.Translate(-position);

        internal virtual void CopyTo(Transform to)
        {
            to.m_LocalPosition = m_LocalPosition;
            to.rotation = rotation;
            to.localScale = localScale;
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition { get; set; }
        public Vector2 sizeDelta { get; set; }
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);

        RectTransform parentRect => parent as RectTransform;

        /// <summary>
        /// The rect in local space, around the pivot.
        /// </summary>
        public Rect rect
        {
            get
            {
                var size = parentRect is null ? sizeDelta : sizeDelta + Vector2.Scale(parentRect.rect.size, anchorMax - anchorMin);
                return new Rect(-pivot.x * size.x, -pivot.y * size.y, size.x, size.y);
            }
        }

        // Where the anchors put the pivot in the parent's local space, before anchoredPosition.
        Vector2 AnchorPoint()
        {
            var r = parentRect.rect;
            var a = anchorMin + Vector2.Scale(anchorMax - anchorMin, pivot);
            return r.min + Vector2.Scale(r.size, a);
        }

        public override Vector3 localPosition
        {
            // Under a rect parent, z is always 0 and a z that is set is dropped, whereas Unity's
            // RectTransform keeps its local z.
            get => parentRect is null ? base.localPosition : (Vector3)(AnchorPoint() + anchoredPosition);
            set
            {
                if (parentRect is null) base.localPosition = value;
                else anchoredPosition = (Vector2)value - AnchorPoint();
            }
        }

        /// <summary>
        /// Bottom left, top left, top right, bottom right, in world space.
        /// </summary>
        public void GetWorldCorners(Vector3[] corners)
        {
            // Corners are the rect offset from the world position, neither rotated nor scaled,
            // whereas Unity maps them through the full local-to-world transform.
            var r = rect;
            var p = position;
            corners[0] = p + new Vector3(r.xMin, r.yMin);
            corners[1] = p + new Vector3(r.xMin, r.yMax);
            corners[2] = p + new Vector3(r.xMax, r.yMax);
            corners[3] = p + new Vector3(r.xMax, r.yMin);
        }

        internal override void CopyTo(Transform to)
        {
            base.CopyTo(to);
            var rt = (RectTransform)to;
            rt.anchoredPosition = anchoredPosition;
            rt.sizeDelta = sizeDelta;
            rt.pivot = pivot;
            rt.anchorMin = anchorMin;
            rt.anchorMax = anchorMax;
        }
    }
}
