// Stand-in for Unity's built-in components and assets: colliders, rigidbody, animator, audio,
// particles, camera, renderers, materials, sprites and clips. They keep the state they are given;
// nothing is simulated, drawn or played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
    }
    public class BoxCollider : Collider { public Vector3 size = Vector3.one, center; }
    public class CapsuleCollider : Collider { public float radius = 0.5f, height = 2; }

    public class WheelCollider : Collider
    {
        public float motorTorque, brakeTorque, steerAngle, radius = 0.5f;
        public void GetWorldPose(out Vector3 pos, out Quaternion quat) { pos = transform.position; quat = transform.rotation; }
    }

    public class Collision
    {
        public Collider collider;
        public Collision(Collider collider) { this.collider = collider; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
        public Rigidbody rigidbody => collider.attachedRigidbody;
    }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public bool isKinematic, useGravity = true;
        public float drag, mass = 1;
        public RigidbodyConstraints constraints;
        /// <summary>
        /// Velocity changes at once by force / mass * fixedDeltaTime, for example 10 / 2 * 0.02 =
        /// 0.1 per call; Unity stores the force and applies it in the next physics step.
        /// </summary>
        public void AddForce(Vector3 force) => velocity += force / mass * Time.fixedDeltaTime;
        /// <summary>
        /// The position is ignored, so no spin results; Unity also adds torque from the offset to
        /// the centre of mass.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position) => AddForce(force);
    }

    public struct AnimatorStateInfo
    {
        internal string tag, name;
        public bool IsTag(string t) => tag == t;
        public bool IsName(string n) => name == n;
    }

    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public bool applyRootMotion;
        public float speed = 1;
        /// <summary>The state the animation is in; there is no animation, so it stays as set.</summary>
        public string stateTag = "", stateName = "";
        public void SetTrigger(string name) => parameters[name] = true;
        public void ResetTrigger(string name) => parameters.Remove(name);
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out object v) ? (float)v : 0;
        public int GetInteger(string name) => parameters.TryGetValue(name, out object v) ? (int)v : 0;
        public bool GetBool(string name) => parameters.TryGetValue(name, out object v) && (bool)v;
        public void Play(string state) => stateName = state;
        /// <summary>
        /// The layer argument is ignored; the state comes only from stateTag and stateName, which
        /// only Play and direct sets change.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) => new AnimatorStateInfo { tag = stateTag, name = stateName };
    }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        public bool mute, loop, playOnAwake = true;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        public void PlayOneShot(AudioClip c, float volumeScale = 1) { }
    }

    public static class AudioListener
    {
        public static float volume = 1;
        public static bool pause;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        [Obsolete] public bool enableEmission = true;
        [Obsolete] public float startSize = 1;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        public float farClipPlane = 1000, nearClipPlane = 0.3f, fieldOfView = 60;
        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
        /// <summary>
        /// A flat offset from the camera's position, not a projection as in Unity: rotation, field
        /// of view and clip planes play no part, so the screen centre (w/2, h/2, 10) gives position
        /// + (0, 0, 10).
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3(p.x / Screen.width - 0.5f, p.y / Screen.height - 0.5f, p.z);
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 d = p - transform.position;
            return new Vector3((d.x + 0.5f) * Screen.width, (d.y + 0.5f) * Screen.height, d.z);
        }
    }

    public class Light : Behaviour { public float range = 10, intensity = 1; public Color color = Color.white; }

    public class Texture : Object { }
    public class Sprite : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        Material mat;
        public Material material { get => mat ??= new Material { name = name }; set => mat = value; }
        public Material sharedMaterial { get => material; set => material = value; }
        /// <summary>
        /// One material only, and sharedMaterial is that same object; in Unity material hands out a
        /// per-renderer copy of the shared one and materials lists every slot.
        /// </summary>
        public Material[] materials { get => new[] { material }; set => material = value.Length > 0 ? value[0] : null; }
    }
    public class MeshRenderer : Renderer { }

    public class TextMesh : Component { public string text = ""; public Color color = Color.white; }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool interactable = true, blocksRaycasts = true;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => Activator.CreateInstance<T>();
        public static ScriptableObject CreateInstance(Type type) => (ScriptableObject)Activator.CreateInstance(type);
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public sealed class SpaceAttribute : Attribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute
    {
        public string fileName, menuName;
        public int order;
    }
}

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text = "";
    }

    public static class Resources
    {
        /// <summary>The prefabs of the Resources folder by path, as the host makes them.</summary>
        public static readonly System.Collections.Generic.Dictionary<string, GameObject> Prefabs = new System.Collections.Generic.Dictionary<string, GameObject>();

        /// <summary>Loads a prefab, or a text asset from the Resources folder shipped beside the game.</summary>
        public static T Load<T>(string path) where T : Object
        {
            // Only prefabs placed in Prefabs and text files on disk (the first file named as the
            // path plus any extension) load here; every other type gives null, unlike Unity.
            if (typeof(T) == typeof(GameObject)) return Prefabs.TryGetValue(path.Replace('\\', '/'), out GameObject prefab) && prefab ? (T)(Object)prefab : null;
            if (typeof(T) != typeof(TextAsset)) return null;
            string dir = System.IO.Path.Combine(System.AppContext.BaseDirectory, "Resources", System.IO.Path.GetDirectoryName(path));
            if (!System.IO.Directory.Exists(dir)) return null;
            foreach (string file in System.IO.Directory.GetFiles(dir, System.IO.Path.GetFileName(path) + ".*"))
                return (T)(Object)new TextAsset { name = System.IO.Path.GetFileName(path), text = System.IO.File.ReadAllText(file) };
            return null;
        }
    }
}
