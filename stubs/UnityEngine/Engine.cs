// Stand-in for the Unity player (not Unity): the frame loop that the example and the tests run,
// Time, Debug, Application, Resources and the attributes the project uses.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine.UI;

namespace UnityEngine
{
    /// <summary>
    /// The player's loop: Start, then frames of game time, as the Unity player runs a scene.
    /// </summary>
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo[]> messages = new Dictionary<(Type, string), MethodInfo[]>();
        static bool started;

        /// <summary>
        /// Runs the [RuntimeInitializeOnLoadMethod(BeforeSceneLoad)] methods, once, before the scene's
        /// objects are made. The first frame calls it too.
        /// </summary>
        public static void Start()
        {
            if (started) return;
            started = true;
            foreach (var type in typeof(Engine).Assembly.GetTypes())
                foreach (var m in type.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>()?.loadType == RuntimeInitializeLoadType.BeforeSceneLoad)
                        m.Invoke(null, null);
        }

        /// <summary>
        /// One frame: Start of new behaviours, FixedUpdate, Update, LateUpdate, the canvas layout
        /// pass, then the end of what was destroyed.
        /// </summary>
        public static void Frame(float deltaTime = 1f / 60)
        {
            Start();
            Time.deltaTime = Time.unscaledDeltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (var b in Behaviours().Where(b => !b.started).ToList())
                if (b.isActiveAndEnabled)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (var message in new[] { "FixedUpdate", "Update", "LateUpdate" })
                foreach (var b in Behaviours().ToList())
                    if (b.started && b.isActiveAndEnabled) Call(b, message);
            CanvasUpdateRegistry.PerformUpdate();
            EndDestroyed();
        }

        /// <summary>
        /// Frames of deltaTime until the given seconds of game time have passed.
        /// </summary>
        public static void Run(float seconds, float deltaTime = 1f / 60)
        {
            for (float t = 0; t < seconds - deltaTime / 2; t += deltaTime)
                Frame(deltaTime);
        }

        /// <summary>
        /// Unloads the scene: every object is destroyed at once.
        /// </summary>
        public static void Unload()
        {
            pendingDestroy.AddRange(objects);
            EndDestroyed();
        }

        static IEnumerable<Behaviour> Behaviours() =>
            objects.ToList().SelectMany(o => o.components.ToList()).OfType<Behaviour>();

        static void EndDestroyed()
        {
            while (pendingDestroy.Count > 0)
            {
                var obj = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                if (obj.destroyed) continue;
                if (obj is GameObject go)
                {
                    foreach (var child in go.transform.children.ToArray())
                        pendingDestroy.Insert(0, child.gameObject);
                    go.Deactivate();
                    foreach (var c in go.components.ToArray()) End(c);
                    go.transform.SetParent(null, false);
                    objects.Remove(go);
                    go.destroyed = true;
                }
                else if (obj is Component c)
                {
                    if (c is Behaviour b) b.Sleep();
                    End(c);
                    c.gameObject.components.Remove(c);
                }
                else obj.destroyed = true;
            }
        }

        static void End(Component c)
        {
            if (c is Behaviour b && b.awoken) Call(c, "OnDestroy");
            c.destroyed = true;
        }

        /// <summary>
        /// Calls an engine message by name, private ones included, with the value when the method
        /// takes one.
        /// </summary>
        internal static void Call(object target, string name, object value = null)
        {
            var type = target.GetType();
            if (!messages.TryGetValue((type, name), out var found))
            {
                var list = new List<MethodInfo>();
                for (var t = type; t != null && list.Count == 0; t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && m.GetParameters().Length <= 1));
                messages[(type, name)] = found = list.ToArray();
            }
            var method = found.FirstOrDefault(m => m.GetParameters().Length == (value is null ? 0 : 1)) ?? found.FirstOrDefault();
            if (method is null) return;
            method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        public static void LogWarning(object message) => Console.WriteLine("[Warning] " + message);

        public static void LogError(object message) => Console.WriteLine("[Error] " + message);
    }

    public enum RuntimePlatform
    {
        OSXPlayer = 1,
        WindowsPlayer = 2,
        Android = 11,
        LinuxPlayer = 13,
    }

    public static class Application
    {
        /// <summary>
        /// The machine's own system: this player never runs on Android.
        /// </summary>
        public static RuntimePlatform platform =>
            OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
            : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer
            : RuntimePlatform.LinuxPlayer;
    }

    public static class Resources
    {
        /// <summary>
        /// Reads Resources/&lt;path&gt;.asset beside the program, in Unity's YAML form: the class
        /// from m_EditorClassIdentifier, then each serialized field by name. Null when there is none.
        /// </summary>
        public static Object Load(string path)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".asset");
            if (!File.Exists(file)) return null;
            var values = new Dictionary<string, string>();
            foreach (var line in File.ReadAllLines(file))
            {
                if (!line.StartsWith("  ") || line.StartsWith("   ")) continue;
                int colon = line.IndexOf(':');
                if (colon > 0) values[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
            }
            var className = values["m_EditorClassIdentifier"];
            className = className.Substring(className.LastIndexOf(':') + 1);
            var asset = ScriptableObject.CreateInstance(typeof(Resources).Assembly.GetType(className, true));
            asset.name = values.TryGetValue("m_Name", out var n) ? n : path;
            foreach (var pair in values)
            {
                var field = asset.GetType().GetField(pair.Key, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (field is null) continue;
                var type = field.FieldType;
                object value = type == typeof(bool) ? pair.Value != "0" : Convert.ChangeType(pair.Value, type, CultureInfo.InvariantCulture);
                field.SetValue(asset, value);
            }
            return asset;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName, int order = 0)
        {
        }
    }

    public enum RuntimeInitializeLoadType
    {
        AfterSceneLoad = 0,
        BeforeSceneLoad = 1,
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
        public readonly RuntimeInitializeLoadType loadType;

        public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType)
        {
            this.loadType = loadType;
        }
    }
}
