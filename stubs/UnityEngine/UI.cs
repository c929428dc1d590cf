// Stand-in for Unity's UI as the scripts use it: UnityEvent, Graphic/Text/Image, Slider, Button,
// and EventTrigger with pointer data. Nothing is drawn; the host reads the values.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T>(T arg);

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void Invoke() { foreach (UnityAction a in listeners.ToArray()) a(); }
    }

    public class UnityEvent<T>
    {
        readonly List<UnityAction<T>> listeners = new List<UnityAction<T>>();
        public void AddListener(UnityAction<T> call) => listeners.Add(call);
        public void Invoke(T arg) { foreach (UnityAction<T> a in listeners.ToArray()) a(arg); }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        float fadeFrom = 1, fadeTo = 1, fadeStart, fadeSeconds;

        public Color color { get; set; } = Color.white;
        public RectTransform rectTransform => (RectTransform)transform;

        /// <summary>Fades the drawn alpha (not color.a) over the duration.</summary>
        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            // ignoreTimeScale is ignored here, so the fade always follows Time.time. Unity instead
            // runs the fade on unscaled time when that argument is true.
            fadeFrom = FadedAlpha;
            fadeTo = alpha;
            fadeStart = Time.time;
            fadeSeconds = duration;
        }

        /// <summary>For the host: the alpha the fade has reached now.</summary>
        public float FadedAlpha => fadeSeconds <= 0 ? fadeTo : Mathf.Lerp(fadeFrom, fadeTo, (Time.time - fadeStart) / fadeSeconds);
    }

    public class Text : Graphic
    {
        public string text { get; set; } = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Slider : Behaviour
    {
        float current;
        /// <summary>
        /// This stub always clamps to 0..1 and raises no change event. Unity's Slider clamps to
        /// minValue..maxValue and invokes onValueChanged when the value changes.
        /// </summary>
        public float value { get => current; set => current = Mathf.Clamp01(value); }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }

        public ButtonClickedEvent onClick { get; private set; } = new ButtonClickedEvent();

        internal override Component CloneFor(GameObject owner)
        {
            Button b = (Button)base.CloneFor(owner);
            b.onClick = new ButtonClickedEvent();
            return b;
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public bool used { get; private set; }
        public void Use() => used = true;
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position { get; set; }
    }

    public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop, Scroll, UpdateSelected, Select, Deselect, Move, InitializePotentialDrag, BeginDrag, EndDrag, Submit, Cancel }

    public class EventTrigger : Behaviour
    {
        public class TriggerEvent : Events.UnityEvent<BaseEventData> { }

        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        public List<Entry> delegates { get; set; } = new List<Entry>();

        void Fire(EventTriggerType id, BaseEventData data)
        {
            foreach (Entry e in delegates.ToArray())
                if (e.eventID == id) e.callback.Invoke(data);
        }

        public virtual void OnPointerDown(PointerEventData data) => Fire(EventTriggerType.PointerDown, data);
        public virtual void OnDrag(PointerEventData data) => Fire(EventTriggerType.Drag, data);
        public virtual void OnPointerUp(PointerEventData data) => Fire(EventTriggerType.PointerUp, data);
        public virtual void OnEndDrag(PointerEventData data) => Fire(EventTriggerType.EndDrag, data);

        internal override Component CloneFor(GameObject owner)
        {
            EventTrigger t = (EventTrigger)base.CloneFor(owner);
            t.delegates = new List<Entry>();
            return t;
        }
    }
}
