// Stand-in for Unity's UI (Text, Image, Button, ScrollRect), events, event system and scene
// manager. Widgets keep their state; the host reads Texts for its `screen` command.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveListener(UnityAction call) => listeners.Remove(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke() { foreach (UnityAction a in listeners.ToList()) a(); }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void RemoveListener(UnityAction<T0> call) => listeners.Remove(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke(T0 arg) { foreach (UnityAction<T0> a in listeners.ToList()) a(arg); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public bool raycastTarget = true;
        public RectTransform rectTransform => (RectTransform)transform;
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        /// <summary>
        /// fillAmount is a plain field that keeps any value, while Unity clamps it to the range 0
        /// to 1.
        /// </summary>
        public float fillAmount = 1;
        public Type type;
    }

    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
        public Graphic targetGraphic;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : Events.UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    /// <summary>
    /// ScrollRect has no members here, while Unity's scrolls its content and exposes position and
    /// velocity.
    /// </summary>
    public class ScrollRect : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData { }
    public class PointerEventData : BaseEventData { public Vector2 position; }
    public interface IEventSystemHandler { }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick }

    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent : Events.UnityEvent<BaseEventData> { }
        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }
        public List<Entry> triggers = new List<Entry>();

        /// <summary>What the event system does when a pointer event reaches this object.</summary>
        public void Fire(EventTriggerType type)
        {
            // Each callback gets a new PointerEventData with a zero position, while Unity passes
            // the event's real pointer data.
            foreach (Entry e in triggers.Where(t => t.eventID == type).ToList()) e.callback.Invoke(new PointerEventData());
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public Scene(string name) { this.name = name; }
        public int buildIndex => Array.IndexOf(SceneManager.BuildOrder, name);
    }

    public static class SceneManager
    {
        /// <summary>Scene names by build index; the host sets them.</summary>
        public static string[] BuildOrder = new string[0];
        public static void LoadScene(string name) => Runtime.RequestScene(name);
        public static void LoadScene(int index) => Runtime.RequestScene(BuildOrder[index]);
        public static Scene GetActiveScene() => new Scene(Runtime.ActiveScene);
    }
}
