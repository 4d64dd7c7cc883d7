// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): a plain replacement that runs the game's scripts without Unity.
// It keeps Unity's documented semantics; there is no renderer, physics or sound.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string objName;
        internal bool destroyed;

        public virtual string name { get => objName; set => objName = value; }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

        static bool Dead(Object o) => ReferenceEquals(o, null) || o.destroyed;

        public static bool operator ==(Object a, Object b)
        {
            if (Dead(a) || Dead(b)) return Dead(a) && Dead(b);
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => o is Object u ? this == u : (o == null && Dead(this));
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name + " (" + GetType().Name + ")";
        /// <summary>
        /// Returns the default object hash code, which, unlike Unity's instance ID, is not
        /// guaranteed to be unique among live objects.
        /// </summary>
        public int GetInstanceID() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object => Runtime.Clone(original, null, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
            => Runtime.Clone(original, position, rotation);
        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            // The copy is built, and its Awake and OnEnable sent, before it is parented, so those
            // messages see no parent. Under an inactive parent the copy is woken and then
            // disabled. Unity parents the copy first, and does not wake it at all under an
            // inactive parent.
            T copy = Runtime.Clone(original, null, null);
            Runtime.GameObjectOf(copy)?.transform.SetParent(parent, false);
            return copy;
        }

        public static void Destroy(Object obj, float t = 0) => Runtime.Destroy(obj, t);
        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = Runtime.GameObjectOf(obj);
            if (go) go.transform.root.gameObject.keep = true;
        }

        public static Object FindObjectOfType(Type type) => Runtime.FindAll(type, false).FirstOrDefault();
        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static T[] FindObjectsOfType<T>() where T : Object => Runtime.FindAll(typeof(T), false).Cast<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfValue = true;
        internal bool keep;
        /// <summary>A blank placeholder for something a scene would hold: it makes what is asked of it.</summary>
        public bool isPlaceholder;
        /// <summary>A prefab asset: not in any scene and sent no messages; Instantiate makes live copies.</summary>
        public bool isAsset;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Runtime.objects.Add(this);
            // Every object gets a RectTransform as its first component, so
            // GetComponent<RectTransform>() finds one on any object. In Unity only UI objects have
            // one, and other objects have a plain Transform.
            var t = new RectTransform();
            t.gameObject = this;
            this.components.Add(t);
            foreach (Type c in components) AddComponent(c);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;
        public bool activeSelf => activeSelfValue;
        public bool activeInHierarchy => !destroyed && activeSelfValue && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            if (c is Behaviour b) Runtime.Added(b);
            return c;
        }

        /// <summary>Which components a placeholder makes when asked; the host leaves out those only code adds.</summary>
        public static Func<Type, bool> PlaceholderMakes = type => true;

        Component Make(Type type)
        {
            if (!isPlaceholder || !PlaceholderMakes(type) || type.IsAbstract || type.IsInterface || !typeof(Component).IsAssignableFrom(type)) return null;
            return AddComponent(type);
        }

        public Component GetComponent(Type type) => components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)) ?? Make(type);
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);

        public T[] GetComponents<T>() => components.Where(c => !c.destroyed).OfType<T>().ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false) => GetComponentsInChildren<T>(includeInactive).FirstOrDefault() ?? (T)(object)Make(typeof(T));

        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            foreach (GameObject go in transform.Subtree())
                if (includeInactive || go.activeInHierarchy) list.AddRange(go.GetComponents<T>());
            return list.ToArray();
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T found = t.gameObject.GetComponents<T>().FirstOrDefault();
                if (found != null) return found;
            }
            return (T)(object)Make(typeof(T));
        }

        public void SetActive(bool value)
        {
            if (destroyed || value == activeSelfValue) return;
            var before = transform.Subtree().Where(g => g.activeInHierarchy).ToList();
            activeSelfValue = value;
            Runtime.Switched(this, value);
            if (value)
            {
                foreach (GameObject g in transform.Subtree())
                    if (g.activeInHierarchy && !before.Contains(g)) Runtime.Activated(g);
            }
            else
            {
                foreach (GameObject g in before) Runtime.Deactivated(g);
            }
        }

        public bool CompareTag(string t) => tag == t;

        /// <summary>
        /// The options argument is ignored, so nothing is logged when no component has the method.
        /// Unity logs an error in that case under RequireReceiver.
        /// </summary>
        public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour m && !m.destroyed) Runtime.Call(m, method, value == null ? null : new[] { value }, true);
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                string[] parts = name.Trim('/').Split('/');
                GameObject top = Runtime.Live().FirstOrDefault(g => g.transform.parent == null && g.name == parts[0] && g.activeInHierarchy);
                Transform t = top?.transform;
                for (int i = 1; i < parts.Length && t != null; i++) t = t.Find(parts[i]);
                return t != null && t.gameObject.activeInHierarchy ? t.gameObject : null;
            }
            return Runtime.Live().FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag) => Runtime.Live().FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
        public static GameObject FindWithTag(string tag) => FindGameObjectWithTag(tag);
        public static GameObject[] FindGameObjectsWithTag(string tag) => Runtime.Live().Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public Component GetComponent(Type type) => gameObject.GetComponent(type);
        public T[] GetComponents<T>() => gameObject.GetComponents<T>();
        public T GetComponentInChildren<T>(bool includeInactive = false) => gameObject.GetComponentInChildren<T>(includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => gameObject.GetComponentsInChildren<T>(includeInactive);
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
        public bool CompareTag(string t) => gameObject.tag == t;
        public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
            => gameObject.SendMessage(method, value, options);
    }

    public class Behaviour : Component
    {
        bool enabledValue = true;
        internal bool awoken, started, enableSent;

        public bool enabled
        {
            get => enabledValue;
            set
            {
                if (value == enabledValue) return;
                enabledValue = value;
                if (!awoken || !gameObject.activeInHierarchy) return;
                if (value) Runtime.Enable(this); else Runtime.Disable(this);
            }
        }

        public bool isActiveAndEnabled => enabledValue && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Runtime.AddInvoke(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Runtime.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => Runtime.invokes.RemoveAll(i => i.owner == this);
        public void CancelInvoke(string methodName) => Runtime.invokes.RemoveAll(i => i.owner == this && i.method == methodName);
        public bool IsInvoking(string methodName) => Runtime.invokes.Any(i => i.owner == this && i.method == methodName);

        public Coroutine StartCoroutine(IEnumerator routine) => Runtime.StartRoutine(this, routine);
        /// <summary>
        /// A missing method gives a null routine and a null result, with nothing logged. Unity logs
        /// that the coroutine couldn't be started.
        /// </summary>
        public Coroutine StartCoroutine(string methodName) => Runtime.StartRoutine(this, (IEnumerator)Runtime.Call(this, methodName, null));
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.stopped = true; }
        public void StopCoroutine(IEnumerator routine) => Runtime.routines.Where(r => r.stack.Contains(routine)).ToList().ForEach(r => r.stopped = true);
        public void StopAllCoroutines() => Runtime.routines.Where(r => r.owner == this).ToList().ForEach(r => r.stopped = true);

        public static void print(object message) => Debug.Log(message);
    }

    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        Transform parentValue;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;

        public Transform parent { get => parentValue; set => SetParent(value); }
        public Transform root => parentValue == null ? this : parentValue.root;
        public int childCount => children.Count;

        public Transform GetChild(int index)
        {
            while (gameObject.isPlaceholder && children.Count <= index)
                new GameObject(name + " child " + children.Count) { isPlaceholder = true }.transform.SetParent(this, false);
            return children[index];
        }

        /// <summary>
        /// Only direct children are matched, by exact name. Unity's Transform.Find also accepts a
        /// slash-separated path to a deeper descendant.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
        internal IEnumerable<GameObject> Subtree() => new[] { gameObject }.Concat(children.ToList().SelectMany(c => c.Subtree()));
        /// <summary>
        /// Both sibling methods do nothing here, so child order stays the order in which children
        /// were parented. In Unity they move the transform within its parent's child list.
        /// </summary>
        public void SetSiblingIndex(int index) { }
        public void SetAsLastSibling() { }

        public void SetParent(Transform p) => SetParent(p, true);

        public void SetParent(Transform p, bool worldPositionStays)
        {
            Vector3 pos = position; Quaternion rot = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            parentValue?.children.Remove(this);
            parentValue = p;
            p?.children.Add(this);
            if (worldPositionStays) { position = pos; rotation = rot; }
            bool nowActive = gameObject.activeInHierarchy;
            if (wasActive != nowActive)
                foreach (GameObject g in Subtree().ToList())
                    if (nowActive) Runtime.Activated(g); else Runtime.Deactivated(g);
        }

        public Vector3 lossyScale => parentValue == null ? localScale : Vector3.Scale(parentValue.lossyScale, localScale);

        public Vector3 position
        {
            get => parentValue == null ? localPosition : parentValue.TransformPoint(localPosition);
            set => localPosition = parentValue == null ? value : parentValue.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentValue == null ? localRotation : parentValue.rotation * localRotation;
            set => localRotation = parentValue == null ? value : Quaternion.Inverse(parentValue.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;
        public Vector3 up => rotation * Vector3.up;
        public Vector3 right => rotation * Vector3.right;

        public Vector3 TransformPoint(Vector3 p) => position + rotation * Vector3.Scale(lossyScale, p);
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, local = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : local.x / s.x, s.y == 0 ? 0 : local.y / s.y, s.z == 0 ? 0 : local.z / s.z);
        }
        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;

        public void Translate(Vector3 t, Space relativeTo = Space.Self) => position += relativeTo == Space.Self ? rotation * t : t;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
        public void Rotate(Vector3 euler, Space relativeTo = Space.Self)
        {
            Quaternion q = Quaternion.Euler(euler);
            if (relativeTo == Space.Self) localRotation = localRotation * q;
            else rotation = q * rotation;
        }
        public void Rotate(float x, float y, float z, Space relativeTo = Space.Self) => Rotate(new Vector3(x, y, z), relativeTo);
        public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self)
        {
            Quaternion q = Quaternion.AngleAxis(angle, axis);
            if (relativeTo == Space.Self) localRotation = localRotation * q;
            else rotation = q * rotation;
        }
        public void LookAt(Transform target) => LookAt(target.position);
        public void LookAt(Vector3 target)
        {
            Vector3 d = target - position;
            if (d.sqrMagnitude > 0) rotation = Quaternion.LookRotation(d);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
        /// <summary>
        /// The anchored position is just the local position's x and y, with no anchors or pivot. In
        /// Unity it is measured from the anchor reference point, so the two agree only for
        /// particular anchor and pivot settings.
        /// </summary>
        public Vector2 anchoredPosition { get => new Vector2(localPosition.x, localPosition.y); set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Vector3 anchoredPosition3D { get => localPosition; set => localPosition = value; }
    }
}
