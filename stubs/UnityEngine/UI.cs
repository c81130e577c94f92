// Stand-in for the Unity engine (not the engine): events, the UI parts, TextMeshPro, audio mixer,
// video player and scene manager that the scripts call.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase { }

    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke() { foreach (UnityAction call in listeners.ToArray()) call(); }
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> listeners = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => listeners.Add(call);
        public void RemoveAllListeners() => listeners.Clear();
        public void Invoke(T0 arg0) { foreach (UnityAction<T0> call in listeners.ToArray()) call(arg0); }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public Scene(string name) { this.name = name; }
        public string name { get; }
    }

    public static class SceneManager
    {
        internal static Scene active;
        public static event UnityAction<Scene> sceneUnloaded;

        public static Scene GetActiveScene() => active;

        // Takes effect at the end of the frame; the last request of a frame wins.
        public static void LoadScene(string sceneName) => Engine.RequestLoad(sceneName);

        internal static void RaiseUnloaded(Scene scene) => sceneUnloaded?.Invoke(scene);

        internal static void Reset()
        {
            active = default;
            sceneUnloaded = null;
        }
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> exposed = new Dictionary<string, float>();

        /// <summary>
        /// Any name is stored here and the call always returns true. Unity returns false and stores
        /// nothing when the name is not an exposed mixer parameter. GetFloat likewise fails here
        /// only for names never set.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            exposed[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => exposed.TryGetValue(name, out value);
    }
}

namespace UnityEngine.Video
{
    public class VideoClip : Object
    {
        public double length { get; set; }
    }

    public class VideoPlayer : Behaviour
    {
        public delegate void EventHandler(VideoPlayer source);
        public event EventHandler loopPointReached;
        public VideoClip clip;
        public bool isPlaying { get; private set; }
        public double time { get; set; }

        public void Play() => isPlaying = clip != null;

        internal override void Tick(float dt)
        {
            if (!isPlaying) return;
            time += dt;
            if (time < clip.length) return;
            time = 0;
            isPlaying = false;
            loopPointReached?.Invoke(this);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position;
        public Vector2 delta;
    }

    /// <summary>Takes the host's pointer and hands it to the objects' handlers.</summary>
    public class EventSystem : MonoBehaviour
    {
        static EventSystem currentSystem;
        GameObject hovered;

        public static EventSystem current => currentSystem;
        public GameObject currentSelectedGameObject { get; private set; }

        void Awake() => currentSystem = this;

        public bool IsPointerOverGameObject() => hovered != null && hovered.activeInHierarchy;

        /// <summary>Host: the pointer moves onto the object.</summary>
        public void PointerEnter(GameObject target)
        {
            if (hovered == target && IsPointerOverGameObject()) return;
            PointerExit();
            hovered = target;
            Input.mousePosition = target.transform.position;
            ForEach<IPointerEnterHandler>(Chain(target), h => h.OnPointerEnter(Data()));
        }

        /// <summary>Host: the pointer leaves the object it is over (if given, only that one).</summary>
        public void PointerExit(GameObject target = null)
        {
            if (hovered == null || (target != null && hovered != target)) return;
            GameObject left = hovered;
            hovered = null;
            ForEach<IPointerExitHandler>(Chain(left), h => h.OnPointerExit(Data()));
        }

        /// <summary>Host: a click on the object; the mouse button is down for this frame.</summary>
        public void Click(GameObject target)
        {
            PointerEnter(target);
            Input.PressMouse(target.transform.position);
            ForEach<IPointerDownHandler>(Handler<IPointerDownHandler>(target), h => h.OnPointerDown(Data()));
            currentSelectedGameObject = target;
            // No pointer-up event is sent between down and click here, unlike Unity, which calls
            // OnPointerUp before OnPointerClick. This stub has no IPointerUpHandler at all.
            ForEach<IPointerClickHandler>(Handler<IPointerClickHandler>(target), h => h.OnPointerClick(Data()));
        }

        /// <summary>Host: pointer down on the object, then dragged by delta; during runs after the drag begins.</summary>
        public void Drag(GameObject target, Vector2 delta, Action during = null)
        {
            PointerEnter(target);
            Vector2 start = target.transform.position;
            Input.PressMouse(start);
            ForEach<IPointerDownHandler>(Handler<IPointerDownHandler>(target), h => h.OnPointerDown(Data()));
            ForEach<IBeginDragHandler>(Handler<IBeginDragHandler>(target), h => h.OnBeginDrag(Data()));
            during?.Invoke();
            Input.mousePosition = start + delta;
            ForEach<IDragHandler>(Handler<IDragHandler>(target), h => h.OnDrag(new PointerEventData(this) { position = start + delta, delta = delta }));
            ForEach<IEndDragHandler>(Handler<IEndDragHandler>(target), h => h.OnEndDrag(Data()));
        }

        PointerEventData Data() => new PointerEventData(this) { position = Input.mousePosition };

        static IEnumerable<GameObject> Chain(GameObject g)
        {
            for (Transform t = g.transform; t != null; t = t.parent) yield return t.gameObject;
        }

        // The event goes to the nearest object, from the target up, that has a handler for it.
        static IEnumerable<GameObject> Handler<T>(GameObject g) => Chain(g).Where(o => Live<T>(o).Any()).Take(1);

        static IEnumerable<T> Live<T>(GameObject o) => o.components.Where(c => !(c is Behaviour b) || b.isActiveAndEnabled).OfType<T>();

        static void ForEach<T>(IEnumerable<GameObject> targets, Action<T> call)
        {
            foreach (GameObject o in targets.ToArray())
                foreach (T handler in Live<T>(o).ToArray()) Engine.Safe(() => call(handler));
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : MonoBehaviour
    {
        public Image image => GetComponent<Image>();
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
        /// <summary>
        /// Every click invokes onClick here. Unity's Button first checks that the press was the
        /// left button and that the button is active and interactable.
        /// </summary>
        public void OnPointerClick(PointerEventData eventData) => onClick.Invoke();
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        float current;
        public float minValue = 0f, maxValue = 1f;
        public SliderEvent onValueChanged = new SliderEvent();

        public float value
        {
            get => current;
            set
            {
                float clamped = Mathf.Clamp(value, minValue, maxValue);
                if (clamped == current) return;
                current = clamped;
                onValueChanged.Invoke(current);
            }
        }

        public void SetValueWithoutNotify(float input) => current = Mathf.Clamp(input, minValue, maxValue);
    }

    public class ScrollRect : MonoBehaviour, IDragHandler
    {
        public RectTransform content;
        public RectTransform viewport;
        /// <summary>
        /// The content moves by the raw drag delta here, with no clamping, elasticity or inertia.
        /// Unity's ScrollRect bounds the content by its movement type and viewport.
        /// </summary>
        public void OnDrag(PointerEventData eventData) => content.anchoredPosition += eventData.delta;
    }

    public static class LayoutRebuilder
    {
        // No layout engine runs in the stand-in: sizes are what the scripts set.
        public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
    }
}

namespace TMPro
{
    using UnityEngine.UI;

    public class TMP_Text : Graphic
    {
        public string text = "";
        public float fontSize = 36f;

        // Worked out from the text: half the font size a character, 1.2 times it a line.
        public float preferredWidth => Lines().Max(l => l.Length) * fontSize * 0.5f;
        public float preferredHeight => Lines().Length * fontSize * 1.2f;

        string[] Lines() => System.Text.RegularExpressions.Regex.Replace(text ?? "", "<[^>]*>", "").Split('\n');
    }

    public class TextMeshProUGUI : TMP_Text { }
}
