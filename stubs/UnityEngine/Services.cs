// Stand-in for Unity's static services: Time, Debug, Input, Screen, Application, PlayerPrefs (a
// JSON file in $PLAYERPREFS_DIR), JsonUtility (handed on to Newtonsoft.Json), RemoteSettings,
// LayerMask and Physics (the raycast answers with what the host says is in front).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime, unscaledDeltaTime, time, realtimeSinceStartup;
        public static float timeScale = 1;
        public static float fixedDeltaTime = 0.02f;
        public static int frameCount;
    }

    public static class Debug
    {
        /// <summary>Where log lines go; standard output unless the host or a test says otherwise.</summary>
        public static Action<string> Output = Console.WriteLine;
        public static void Log(object message) => Output(message?.ToString() ?? "Null");
        public static void LogWarning(object message) => Output("Warning: " + message);
        public static void LogError(object message) => Output("Error: " + message);
        /// <summary>
        /// Both draw calls have empty bodies here, while Unity draws the line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public enum KeyCode { None, A, C, D, M, P, Q, S, Z, Escape, Space }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
        public int fingerId;
    }

    public static class Input
    {
        static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];
        static readonly Queue<(Vector3 pos, bool? press)> script = new Queue<(Vector3, bool?)>();
        public static Vector3 mousePosition;

        /// <summary>Feeds a finger press at a screen point, moved over a few frames and lifted at another.</summary>
        public static void Swipe(Vector2 from, Vector2 to, int frames = 4)
        {
            script.Enqueue((from, true));
            for (int i = 1; i <= frames; i++) script.Enqueue((Vector2.Lerp(from, to, i / (float)frames), null));
            script.Enqueue((to, false));
        }

        internal static void Reset()
        {
            script.Clear();
            Array.Clear(held, 0, 3); Array.Clear(down, 0, 3); Array.Clear(up, 0, 3);
        }

        internal static void BeginFrame()
        {
            down[0] = up[0] = false;
            if (script.Count == 0) return;
            var (pos, press) = script.Dequeue();
            mousePosition = pos;
            if (press == true) { down[0] = held[0] = true; }
            if (press == false) { up[0] = true; held[0] = false; }
        }

        public static bool GetMouseButton(int b) => held[b];
        public static bool GetMouseButtonDown(int b) => down[b];
        public static bool GetMouseButtonUp(int b) => up[b];
        /// <summary>
        /// In this stub keys always read false and axes always read zero, whereas Unity reads the
        /// device.
        /// </summary>
        public static bool GetKeyDown(KeyCode key) => false;
        public static bool GetKey(KeyCode key) => false;
        public static float GetAxis(string axis) => 0;
        public static int touchCount => touches.Length;
        public static Touch[] touches => down[0] || held[0] || up[0]
            ? new[] { new Touch { position = mousePosition, phase = down[0] ? TouchPhase.Began : up[0] ? TouchPhase.Ended : TouchPhase.Moved } }
            : new Touch[0];
        public static Touch GetTouch(int index) => touches[index];
    }

    public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

    public static class Screen
    {
        public static int width = 1280, height = 720;
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string productName = "Game";
        public static bool isEditor => false;
        /// <summary>
        /// OpenURL only logs the address, while Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        /// <summary>
        /// Quit only writes the prefs file and leaves the process running, unlike Unity, which ends
        /// the player.
        /// </summary>
        public static void Quit() => PlayerPrefs.Save();
        [Obsolete("Use SceneManager.LoadScene")] public static void LoadLevel(string name) => SceneManagement.SceneManager.LoadScene(name);
        [Obsolete("Use SceneManager.LoadScene")] public static void LoadLevel(int index) => SceneManagement.SceneManager.LoadScene(index);
        [Obsolete("Use SceneManager.GetActiveScene")] public static int loadedLevel => SceneManagement.SceneManager.GetActiveScene().buildIndex;
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;

        static string FilePath => Path.Combine(Environment.GetEnvironmentVariable("PLAYERPREFS_DIR") ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game"), "playerprefs.json");

        static Dictionary<string, object> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                        foreach (var p in JObject.Parse(File.ReadAllText(FilePath)).Properties())
                            values[p.Name] = p.Value.Type == JTokenType.Integer ? (object)p.Value.Value<int>() : p.Value.Type == JTokenType.Float ? p.Value.Value<float>() : p.Value.Value<string>();
                }
                return values;
            }
        }

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0) => Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        public static void SetInt(string key, int value) => Values[key] = value;
        public static void SetFloat(string key, float value) => Values[key] = value;
        public static void SetString(string key, string value) => Values[key] = value;
        public static void DeleteKey(string key) => Values.Remove(key);
        public static void DeleteAll() => Values.Clear();

        public static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values, Formatting.Indented));
        }

        /// <summary>Drops what is in memory, so the next read comes from the file, as after a restart.</summary>
        public static void Reload() => values = null;
    }

    public static class JsonUtility
    {
        class FieldsOnly : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type type)
                => Runtime.SerializedFields(type).Cast<MemberInfo>().ToList();
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization ms)
            {
                JsonProperty p = base.CreateProperty(member, ms);
                p.Readable = p.Writable = true;
                return p;
            }
        }

        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldsOnly(),
            ObjectCreationHandling = ObjectCreationHandling.Replace,
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
        };

        public static string ToJson(object obj, bool prettyPrint = false) => JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, settings);
        public static void FromJsonOverwrite(string json, object target) => JsonConvert.PopulateObject(json, target, settings);
    }

    public static class RemoteSettings
    {
        public delegate void UpdatedEventHandler();
        public static event UpdatedEventHandler Updated;
        /// <summary>
        /// These getters always return the default that was passed in, because nothing is fetched;
        /// Unity returns the server value once it has loaded.
        /// </summary>
        public static string GetString(string key, string defaultValue = "") => defaultValue;
        public static int GetInt(string key, int defaultValue = 0) => defaultValue;
        /// <summary>
        /// ForceUpdate raises Updated at once without fetching anything, while Unity asks the
        /// server first.
        /// </summary>
        public static void ForceUpdate() => Updated?.Invoke();
    }

    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
        public static int NameToLayer(string name)
        {
            // A name that is not in the list is appended and gets a new index, where Unity returns
            // -1 for an unknown layer.
            if (!names.Contains(name)) names.Add(name);
            return names.IndexOf(name);
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        /// <summary>
        /// The direction, distance and layer mask are ignored: the hit is whatever object
        /// Runtime.Faced gives, with a BoxCollider added if it has no Collider, whereas Unity
        /// traces the ray against colliders.
        /// </summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance = float.PositiveInfinity, int layerMask = ~0)
        {
            hit = default;
            GameObject target = Runtime.Faced;
            if (!target || !target.activeInHierarchy) return false;
            hit.collider = target.GetComponent<Collider>() ?? target.AddComponent<BoxCollider>();
            hit.point = target.transform.position;
            hit.distance = Vector3.Distance(origin, hit.point);
            return true;
        }
    }
}
