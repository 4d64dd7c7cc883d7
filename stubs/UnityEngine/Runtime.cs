// Stand-in for the Unity player loop: message order (Awake, OnEnable, Start, FixedUpdate, Update,
// LateUpdate, OnDisable, OnDestroy), game time, Invoke, coroutines, Instantiate, Destroy and scene
// loads. One frame is 1/30 s of game time. Not part of Unity's API: the host drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Runtime
    {
        public const float FrameTime = 1f / 30f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<(Object obj, float at)> doomed = new List<(Object, float)>();
        static List<GameObject> loading;
        static string pendingScene;
        static float fixedTime;
        internal static string sceneName = "";

        /// <summary>Builds the named scene's objects; set by whoever hosts the game.</summary>
        public static Action<string> SceneBuilder;
        /// <summary>What the next raycasts hit, as physics would report it.</summary>
        public static GameObject Faced;
        /// <summary>Objects the game switched on or off since the scene was built, with their state now.</summary>
        public static readonly Dictionary<GameObject, bool> SwitchedObjects = new Dictionary<GameObject, bool>();

        internal class Invocation { public MonoBehaviour owner; public string method; public float at, repeat; }

        public static IEnumerable<GameObject> Live() => objects.Where(g => !g.destroyed && !g.transform.root.gameObject.isAsset).ToList();

        internal static GameObject GameObjectOf(Object o) => o is GameObject g ? g : (o as Component)?.gameObject;

        internal static IEnumerable<Object> FindAll(Type type, bool includeInactive)
        {
            foreach (GameObject g in Live())
            {
                if (!includeInactive && !g.activeInHierarchy) continue;
                if (type.IsInstanceOfType(g)) yield return g;
                foreach (Component c in g.components.ToList())
                    if (!c.destroyed && type.IsInstanceOfType(c) && (includeInactive || !(c is Behaviour b) || b.enabled)) yield return c;
            }
        }

        // ---- messages ----
        static readonly Dictionary<(Type, string), MethodInfo[]> methodCache = new Dictionary<(Type, string), MethodInfo[]>();

        static MethodInfo[] Methods(Type type, string name)
        {
            if (!methodCache.TryGetValue((type, name), out var found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == name && !list.Any(b => b.GetBaseDefinition() == m.GetBaseDefinition())));
                methodCache[(type, name)] = found = list.ToArray();
            }
            return found;
        }

        public static bool HasMethod(object target, string name) => Methods(target.GetType(), name).Length > 0;

        /// <summary>Calls a message or method by name, whatever its access; an exception is logged as Unity does.</summary>
        public static object Call(object target, string name, object[] args, bool strict = false)
        {
            int n = args?.Length ?? 0;
            if (strict && n == 1 && !Methods(target.GetType(), name).Any(x => x.GetParameters().Length == 1 && x.GetParameters()[0].ParameterType.IsInstanceOfType(args[0])))
            {
                if (HasMethod(target, name)) Debug.LogError("Failed to call function " + name + " of class " + target.GetType().Name + ": wrong parameter type " + args[0].GetType().Name);
                return null;
            }
            MethodInfo m = Methods(target.GetType(), name).FirstOrDefault(x => x.GetParameters().Length == n)
                ?? Methods(target.GetType(), name).FirstOrDefault(x => x.GetParameters().Length >= n && x.GetParameters().Skip(n).All(p => p.HasDefaultValue));
            if (m == null) return null;
            object[] full = m.GetParameters().Select((p, i) => i < n ? Convert(args[i], p.ParameterType) : p.DefaultValue).ToArray();
            try
            {
                return m.Invoke(target, full);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + target.GetType().Name + "." + name + ")\n" + e.InnerException.StackTrace);
                return null;
            }
        }

        public static object Convert(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            if (type.IsEnum) return value is string s ? Enum.Parse(type, s) : Enum.ToObject(type, value);
            if (value is string str && type == typeof(bool)) return bool.Parse(str);
            if (value is float f && (type == typeof(int))) return (int)f;
            return System.Convert.ChangeType(value, type, System.Globalization.CultureInfo.InvariantCulture);
        }

        static void Send(Behaviour b, string message)
        {
            if (b is MonoBehaviour) Call(b, message, null);
        }

        // ---- lifecycle ----
        internal static void Added(Behaviour b)
        {
            if (loading != null) return;
            if (b.gameObject.activeInHierarchy && !b.gameObject.transform.root.gameObject.isAsset) Wake(b);
        }

        static void Wake(Behaviour b)
        {
            if (b.destroyed) return;
            if (!b.awoken) { b.awoken = true; Send(b, "Awake"); }
            if (b.enabled && !b.enableSent && b.gameObject.activeInHierarchy && !b.destroyed) Enable(b);
        }

        internal static void Enable(Behaviour b) { b.enableSent = true; Send(b, "OnEnable"); }

        internal static void Disable(Behaviour b)
        {
            if (!b.enableSent) return;
            b.enableSent = false;
            Send(b, "OnDisable");
        }

        internal static void Activated(GameObject g)
        {
            if (loading != null || g.transform.root.gameObject.isAsset) return;
            foreach (Behaviour b in g.components.OfType<Behaviour>().ToList()) Wake(b);
        }

        internal static void Deactivated(GameObject g)
        {
            foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
            {
                Disable(b);
                routines.Where(r => r.owner == b).ToList().ForEach(r => r.stopped = true);
            }
        }

        internal static void Switched(GameObject g, bool on)
        {
            if (loading == null) SwitchedObjects[g] = on;
        }

        // ---- scenes ----
        public static string ActiveScene => sceneName;

        public static void RequestScene(string name) => pendingScene = name;

        /// <summary>Destroys every object not kept across loads, then builds the named scene.</summary>
        public static void LoadScene(string name)
        {
            pendingScene = null;
            foreach (GameObject g in objects.Where(g => !g.destroyed && g.transform.parent == null && !g.keep).ToList()) DestroyNow(g);
            invokes.RemoveAll(i => i.owner.destroyed);
            sceneName = name;
            SwitchedObjects.Clear();
            Build(() => SceneBuilder?.Invoke(name));
        }

        /// <summary>Runs build, then sends Awake and OnEnable to what it made, as a scene load does.</summary>
        public static void Build(Action build)
        {
            var made = new List<GameObject>();
            var outer = loading;
            loading = made;
            int before = objects.Count;
            try { build(); }
            finally { loading = outer; }
            foreach (GameObject g in objects.Skip(before).ToList())
                if (g.activeInHierarchy) Activated(g);
        }

        /// <summary>Destroys everything, kept objects included, and clears the clock: a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.Where(g => !g.destroyed && g.transform.parent == null).ToList()) DestroyNow(g);
            objects.Clear(); invokes.Clear(); routines.Clear(); doomed.Clear(); SwitchedObjects.Clear();
            pendingScene = null; Faced = null; sceneName = "";
            Time.timeScale = 1; Time.time = 0; Time.realtimeSinceStartup = 0; Time.frameCount = 0;
            Input.Reset();
        }

        // ---- frames ----
        public static void Run(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Round(seconds / FrameTime));
            for (int i = 0; i < frames; i++) Step();
        }

        public static void Step()
        {
            Input.BeginFrame();
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.unscaledDeltaTime = FrameTime;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += FrameTime;
            Time.frameCount++;

            ForRunning(b => { if (!b.started) { b.started = true; Send(b, "Start"); } });
            fixedTime += Time.deltaTime;
            while (fixedTime >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
            {
                fixedTime -= Time.fixedDeltaTime;
                float dt = Time.deltaTime; Time.deltaTime = Time.fixedDeltaTime;
                ForRunning(b => { if (b.started) Send(b, "FixedUpdate"); });
                Time.deltaTime = dt;
            }
            ForRunning(b => { if (!b.started) { b.started = true; Send(b, "Start"); } });
            ForRunning(b => { if (b.started) Send(b, "Update"); });
            RunInvokes();
            RunRoutines();
            ForRunning(b => { if (b.started) Send(b, "LateUpdate"); });
            foreach (var d in doomed.Where(d => d.at <= Time.time).ToList()) { doomed.Remove(d); DestroyNow(d.obj); }
            if (pendingScene != null) LoadScene(pendingScene);
        }

        static void ForRunning(Action<Behaviour> act)
        {
            foreach (GameObject g in Live())
                foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
                    if (!b.destroyed && b.awoken && b.enabled && g.activeInHierarchy) act(b);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
            => invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + delay, repeat = repeat });

        static void RunInvokes()
        {
            foreach (Invocation i in invokes.Where(i => i.at <= Time.time).ToList())
            {
                if (!invokes.Contains(i)) continue;
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (i.repeat > 0) i.at += i.repeat; else invokes.Remove(i);
                // A method that is not found is skipped silently. Unity logs that the invoked
                // method couldn't be called.
                Call(i.owner, i.method, null);
            }
        }

        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) return null;
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            routines.Add(c);
            Advance(c);
            return c;
        }

        static void RunRoutines()
        {
            foreach (Coroutine c in routines.ToList())
                if (!c.done && !c.stopped && Ready(c.wait)) Advance(c);
            routines.RemoveAll(c => c.done || c.stopped || c.owner.destroyed);
        }

        static bool Ready(object wait)
        {
            switch (wait)
            {
                case WaitForSeconds w: return Time.time >= w.until;
                case Coroutine other: return other.done || other.stopped;
                default: return true;
            }
        }

        static void Advance(Coroutine c)
        {
            while (c.stack.Count > 0)
            {
                if (c.stopped || c.owner.destroyed) return;
                bool more;
                try { more = c.stack.Peek().MoveNext(); }
                catch (Exception e)
                {
                    Debug.LogError(e.GetType().Name + ": " + e.Message + " (coroutine of " + c.owner.GetType().Name + ")\n" + e.StackTrace);
                    c.done = true; return;
                }
                if (!more) { c.stack.Pop(); continue; }
                object y = c.stack.Peek().Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) w.until = Time.time + w.seconds;
                c.wait = y;
                return;
            }
            c.done = true;
        }

        // ---- destroy ----
        internal static void Destroy(Object obj, float t)
        {
            if (obj) doomed.Add((obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (!obj) return;
            if (obj is GameObject g)
            {
                foreach (Transform child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                bool active = g.activeInHierarchy;
                foreach (Component c in g.components.ToList()) Kill(c, active);
                g.destroyed = true;
                g.transform.parent?.children.Remove(g.transform);
                objects.Remove(g);
                if (Faced == g) Faced = null;
            }
            else if (obj is Component c && !(c is Transform))
            {
                Kill(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void Kill(Component c, bool active)
        {
            if (c is Behaviour b && active) Disable(b);
            if (c is Behaviour d && d.awoken) Send(d, "OnDestroy");
            c.destroyed = true;
            invokes.RemoveAll(i => i.owner == c);
        }

        // ---- Instantiate ----
        internal static T Clone<T>(T original, Vector3? position, Quaternion? rotation) where T : Object
        {
            GameObject source = GameObjectOf(original);
            // An Object that is neither a GameObject nor a Component comes back as the same
            // instance. Unity's Instantiate makes a copy of such an object.
            if (source == null) return original;
            var map = new Dictionary<Object, Object>();
            GameObject copy = null;
            Build(() =>
            {
                copy = CopyTree(source, null, map);
                foreach (var pair in map.ToList())
                    if (pair.Key is Component from && pair.Value is Component to && !(from is Transform)) CopyFields(from, to, map);
            });
            copy.name = source.name + "(Clone)";
            // Position and rotation are set only after Build has sent Awake and OnEnable, so those
            // messages see the source's local placement. Unity places the copy before Awake runs.
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            return original is GameObject ? (T)(Object)copy : (T)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name) { tag = source.tag, layer = source.layer, isPlaceholder = source.isPlaceholder };
            g.activeSelfValue = source.activeSelfValue;
            map[source] = g;
            Transform st = source.transform, gt = g.transform;
            map[st] = gt;
            if (parent != null) gt.SetParent(parent, false);
            gt.localPosition = st.localPosition; gt.localRotation = st.localRotation; gt.localScale = st.localScale;
            ((RectTransform)gt).sizeDelta = ((RectTransform)st).sizeDelta;
            foreach (Component c in source.components.Skip(1).Where(c => !c.destroyed))
            {
                Component n = g.AddComponent(c.GetType());
                if (c is Behaviour b) ((Behaviour)n).enabled = b.enabled;
                map[c] = n;
            }
            foreach (Transform child in st.children) CopyTree(child.gameObject, gt, map);
            return g;
        }

        public static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsDefined(typeof(NonSerializedAttribute)) && !f.IsInitOnly)
                        yield return f;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType()))
                f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object m) ? m : o;
            if (value is Array a)
            {
                var c = (Array)a.Clone();
                for (int i = 0; i < c.Length; i++) c.SetValue(Remap(a.GetValue(i), map), i);
                return c;
            }
            if (value is IList list && value.GetType().IsGenericType)
            {
                var c = (IList)Activator.CreateInstance(value.GetType());
                foreach (object item in list) c.Add(Remap(item, map));
                return c;
            }
            // A plain serializable object is copied with the component, as Unity serializes it.
            Type t = value?.GetType();
            // Only the public fields of such an object are copied here. Unity also serializes its
            // private fields marked with SerializeField.
            if (t != null && t.IsClass && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(object).Assembly && t.GetConstructor(Type.EmptyTypes) != null)
            {
                object c = Activator.CreateInstance(t);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public))
                    f.SetValue(c, Remap(f.GetValue(value), map));
                return c;
            }
            // Anything else, such as a dictionary or an instance of a class not marked
            // Serializable, is handed over by reference, so clone and source share it. Unity does
            // not serialize such fields, and the clone keeps its own initial value.
            return value;
        }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal bool done, stopped;
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds, until;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }


    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }
}
