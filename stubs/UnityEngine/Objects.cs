// Stand-in for the Unity engine (not the engine): objects, components, behaviours, transforms and assets.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
        public override bool Equals(object other) => ReferenceEquals(this, other);
        public override int GetHashCode() => base.GetHashCode();
        public override string ToString() => name;

        public static void Destroy(Object obj) => Engine.Destroy(obj);

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject g = target as GameObject ?? ((Component)target).gameObject;
            while (g.transform.parent != null) g = g.transform.parent.gameObject;
            g.keepOnLoad = true;
        }

        /// <summary>
        /// The rotation is ignored in this stub, unlike Unity, which gives the copy that rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object =>
            Copy(original, null, position);

        public static T Instantiate<T>(T original, Transform parent) where T : Object => Copy(original, parent, null);

        static T Copy<T>(T original, Transform parent, Vector3? position) where T : Object
        {
            if (original is GameObject g) return Engine.Clone(g, parent, position) as T;
            var c = (Component)(Object)original;
            GameObject copy = Engine.Clone(c.gameObject, parent, position);
            return copy.components[c.gameObject.components.IndexOf(c)] as T;
        }

        public static T FindObjectOfType<T>() where T : Object => Engine.Find<T>();
        public static T FindAnyObjectByType<T>() where T : Object => Engine.Find<T>();
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeSelfFlag = true, keepOnLoad, isPrefab;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Attach(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? new RectTransform() : new Transform());
            Engine.Register(this);
            foreach (Type type in components)
                if (!typeof(Transform).IsAssignableFrom(type)) AddComponent(type);
        }

        void Attach(Component c)
        {
            c.go = this;
            components.Add(c);
        }

        public Transform transform => (Transform)components[0];
        public bool activeSelf => activeSelfFlag;
        public bool activeInHierarchy => activeSelfFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelfFlag == value) return;
            var wereEnabled = Tree().SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.awoken && b.isActiveAndEnabled).ToList();
            activeSelfFlag = value;
            if (value) Engine.AwakePending(Tree());
            else Engine.Deactivated(this, wereEnabled);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            Attach(c);
            if (!isPrefab) Engine.AwakePending(new[] { this });
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() =>
            Tree().Where(g => g.activeInHierarchy || g == this).SelectMany(g => g.components.OfType<T>()).ToArray();

        /// <summary>This object and all below it, parents first.</summary>
        public IEnumerable<GameObject> Tree()
        {
            yield return this;
            foreach (Transform child in transform)
                foreach (GameObject g in child.gameObject.Tree()) yield return g;
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public T GetComponentInChildren<T>() => go.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => go.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component
    {
        internal bool enabledFlag = true, awoken, started;

        public bool enabled
        {
            get => enabledFlag;
            set
            {
                // Turning a behaviour back on calls no OnEnable in this stub, unlike Unity, which
                // calls it when the object is active.
                bool was = awoken && isActiveAndEnabled;
                enabledFlag = value;
                if (was && !value) Engine.Call(this, "OnDisable");
            }
        }

        public bool isActiveAndEnabled => enabledFlag && go.activeInHierarchy;

        // The engine's own work each frame (audio and video play on).
        internal virtual void Tick(float dt) { }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
    }

    public class Transform : Component, IEnumerable
    {
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;

        public Transform parent { get => parentTransform; set => SetParent(value); }

        public Vector3 position
        {
            // World position is only the parent's position plus the local one in this stub, unlike
            // Unity, which also applies parent rotation and scale.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public void SetParent(Transform newParent, bool worldPositionStays = true)
        {
            Vector3 world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            if (worldPositionStays) position = world;
        }

        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        /// <summary>
        /// Only direct children are matched by exact name in this stub, unlike Unity, which also
        /// follows paths separated by slashes.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
        public int GetSiblingIndex() => parentTransform == null ? 0 : parentTransform.children.IndexOf(this);

        public void SetAsLastSibling()
        {
            if (parentTransform == null) return;
            parentTransform.children.Remove(this);
            parentTransform.children.Add(this);
        }

        public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

        internal virtual void CopyFrom(Transform other) => localPosition = other.localPosition;
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta = new Vector2(100f, 100f);

        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }

        public Rect rect => new Rect(-sizeDelta.x / 2f, -sizeDelta.y / 2f, sizeDelta.x, sizeDelta.y);

        internal override void CopyFrom(Transform other)
        {
            base.CopyFrom(other);
            if (other is RectTransform r) sizeDelta = r.sizeDelta;
        }
    }

    public static class RectTransformUtility
    {
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint)
        {
            Vector3 centre = rect.position;
            return Math.Abs(screenPoint.x - centre.x) <= rect.sizeDelta.x / 2f && Math.Abs(screenPoint.y - centre.y) <= rect.sizeDelta.y / 2f;
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    // Blank placeholders for the art and sound assets.
    public class Sprite : Object { }

    public class Texture2D : Object
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public int width { get; }
        public int height { get; }
    }

    public class AudioClip : Object
    {
        /// <summary>
        /// Length can be set in this stub, unlike Unity, where AudioClip.length is read-only.
        /// </summary>
        public float length { get; set; }
    }

    public class RuntimeAnimatorController : Object { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public RuntimeAnimatorController runtimeAnimatorController;
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool v) && v;
    }
}
