// Stand-in for the Unity engine's object model (not Unity): objects, game objects, components and
// the engine messages they get. Plain: only what the project calls and the host's part needs.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        internal bool destroyed;

        // As in Unity, a destroyed object compares equal to null and converts to false.
        public static bool operator ==(Object a, Object b)
        {
            if (ReferenceEquals(a, b)) return true;
            return (a is null || a.destroyed) && (b is null || b.destroyed);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => o != null;

        public static T Instantiate<T>(T original) where T : Object
        {
            var go = original is GameObject g ? g : ((Component)(Object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = go.Clone(map, null);
            copy.name = go.name + "(Clone)";
            copy.Activate();
            return (T)map[original];
        }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            // The copy is activated inside this call, so its Awake and OnEnable run before the
            // position and rotation are set. In Unity, the clone already stands at the given
            // position and rotation when they run.
            var copy = Instantiate(original);
            var t = copy is GameObject g ? g.transform : ((Component)(Object)copy).transform;
            t.position = position;
            t.rotation = rotation;
            return copy;
        }

        /// <summary>
        /// Takes effect at the end of the frame, as in Unity.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is object && !obj.destroyed)
                Engine.pendingDestroy.Add(obj);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            AttachTransform(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
            Engine.objects.Add(this);
            foreach (var type in components)
                if (type != typeof(RectTransform) && type != typeof(Transform))
                    AddComponent(type);
        }

        void AttachTransform(Transform t)
        {
            t.gameObject = this;
            components.Insert(0, t);
            transform = t;
        }

        public Transform transform { get; private set; }

        /// <summary>
        /// Any string is accepted as a tag in this stub, unlike Unity, which throws when a tag that
        /// is not defined is assigned.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public bool activeSelf { get; private set; } = true;

        public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            if (!value) Deactivate();
            activeSelf = value;
            if (value) Activate();
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy && c is Behaviour b) b.Wake();
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (var c in components)
                if (c is T t && !c.destroyed) return t;
            return default;
        }

        /// <summary>
        /// Calls the method of that name on every component of this object, private ones included;
        /// an inactive object gets no message.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            // A method that no component has is skipped silently here. Unity's default
            // RequireReceiver option logs an error instead.
            if (!activeInHierarchy) return;
            foreach (var c in components.ToArray())
                Engine.Call(c, methodName, value);
        }

        internal void Activate()
        {
            if (!activeInHierarchy) return;
            foreach (var c in components.ToArray())
                if (c is Behaviour b) b.Wake();
            foreach (var child in transform.children.ToArray())
                child.gameObject.Activate();
        }

        internal void Deactivate()
        {
            if (!activeInHierarchy) return;
            foreach (var c in components.ToArray())
                if (c is Behaviour b) b.Sleep();
            foreach (var child in transform.children.ToArray())
                child.gameObject.Deactivate();
        }

        /// <summary>
        /// Copies this object, its components' serialized fields and its children, inactive until
        /// the caller activates the copy. References inside the copied tree point at the copies.
        /// </summary>
        internal GameObject Clone(Dictionary<Object, Object> map, Transform parent)
        {
            var copy = new GameObject(name, transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.activeSelf = false;
            copy.tag = tag;
            map[this] = copy;
            map[transform] = copy.transform;
            transform.CopyTo(copy.transform);
            copy.transform.SetParent(parent, false);
            foreach (var c in components)
                if (c != transform)
                {
                    var cc = (Component)Activator.CreateInstance(c.GetType(), true);
                    cc.gameObject = copy;
                    copy.components.Add(cc);
                    map[c] = cc;
                }
            foreach (var child in transform.children)
                child.gameObject.Clone(map, copy.transform);
            foreach (var c in components)
                if (c != transform) CopyFields(c, (Component)map[c], map);
            copy.activeSelf = activeSelf;
            return copy;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    bool serialized = (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly;
                    var value = f.GetValue(from);
                    if (!serialized || value is Delegate) continue;
                    // Serialized fields holding other reference types, such as a List or a
                    // serializable class, are skipped, so the copy keeps the value its constructor
                    // gave them. Unity copies such fields into the clone.
                    if (value is Object o && map.TryGetValue(o, out var mapped)) value = mapped;
                    else if (value is Array a) value = a.Clone();
                    else if (!(value is null || value is Object || value is string || f.FieldType.IsValueType)) continue;
                    f.SetValue(to, value);
                }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        internal bool awoken, onEnableCalled, started;

        /// <summary>
        /// Fixed at true and read-only in this stub, unlike Unity, where enabled can be set and
        /// turning it off or on calls OnDisable or OnEnable.
        /// </summary>
        public bool enabled { get; } = true;

        public bool isActiveAndEnabled => enabled && !destroyed && gameObject.activeInHierarchy;

        // Awake once, when the component first becomes active; OnEnable each time it becomes active.
        internal void Wake()
        {
            if (!awoken)
            {
                awoken = true;
                Engine.Call(this, "Awake");
            }
            if (enabled && !onEnableCalled && !destroyed)
            {
                onEnableCalled = true;
                Engine.Call(this, "OnEnable");
            }
        }

        internal void Sleep()
        {
            if (!onEnableCalled) return;
            onEnableCalled = false;
            Engine.Call(this, "OnDisable");
        }
    }

    public class MonoBehaviour : Behaviour
    {
    }

    public class ScriptableObject : Object
    {
        /// <summary>
        /// Only the constructor runs here. Unity's CreateInstance also calls the new object's Awake
        /// and OnEnable.
        /// </summary>
        public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type, true);
    }
}
