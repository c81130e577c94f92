// Stand-in for the Unity engine (not the engine): the frame loop that loads scenes, runs the
// scripts' messages and coroutines, destroys objects at the end of a frame, and the few calls
// through which a host program starts a scene and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static string sceneToLoad;
        internal static bool building;
        internal static int frameCount;

        /// <summary>Builds the objects of the named scene; set by the host program.</summary>
        public static Action<string> BuildScene;

        /// <summary>Forgets every object, coroutine and setting, as a fresh start of the player.</summary>
        public static void Reset()
        {
            foreach (var g in objects.ToArray()) if (g.transform.parent == null) DestroyNow(g);
            objects.Clear(); coroutines.Clear(); toDestroy.Clear();
            sceneToLoad = null; building = false; frameCount = 0;
            Time.timeScale = 1f; Time.time = 0f; Time.deltaTime = 0f;
            PlayerPrefs.values.Clear();
            Input.EndFrame();
            Cursor.current = null;
            Application.quitRequested = false;
            SceneManager.Reset();
        }

        /// <summary>Loads a scene at once (the host's first scene).</summary>
        public static void Load(string sceneName) => LoadNow(sceneName);

        /// <summary>Makes a prefab: an object that belongs to no scene and is only copied.</summary>
        public static GameObject Prefab(Func<GameObject> make)
        {
            bool was = building;
            building = true;
            GameObject g = make();
            building = was;
            foreach (GameObject o in g.Tree()) { objects.Remove(o); o.isPrefab = true; }
            return g;
        }

        /// <summary>Every live object of the loaded scenes, in the order they were made.</summary>
        public static IEnumerable<GameObject> Objects => objects.Where(o => !o.destroyed).ToArray();

        /// <summary>Runs one frame of dt seconds of real time; the player's input, if any, comes after Start.</summary>
        public static void Frame(float dt, Action input = null)
        {
            frameCount++;
            Time.deltaTime = dt * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (Behaviour b in Behaviours())
                if (b.awoken && !b.started && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
            if (input != null) Safe(input);
            foreach (Behaviour b in Behaviours())
                if (b.started && b.isActiveAndEnabled) Safe(() => b.Tick(Time.deltaTime));
            foreach (Behaviour b in Behaviours())
                if (b.started && b.isActiveAndEnabled) Call(b, "Update");
            foreach (Coroutine c in coroutines.ToArray()) c.Step(Time.deltaTime);
            coroutines.RemoveAll(c => c.done);
            Input.EndFrame();
            foreach (Object o in toDestroy.ToArray()) DestroyNow(o);
            toDestroy.Clear();
            if (sceneToLoad != null)
            {
                string name = sceneToLoad;
                sceneToLoad = null;
                LoadNow(name);
            }
        }

        static IEnumerable<Behaviour> Behaviours() =>
            objects.ToArray().Where(o => !o.destroyed).SelectMany(o => o.components.ToArray()).OfType<Behaviour>().Where(b => !b.destroyed);

        internal static void RequestLoad(string name) => sceneToLoad = name;

        static void LoadNow(string name)
        {
            Scene old = SceneManager.GetActiveScene();
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.transform.parent == null && !g.keepOnLoad) DestroyNow(g);
            coroutines.RemoveAll(c => c.owner.destroyed);
            if (old.name != null) SceneManager.RaiseUnloaded(old);
            SceneManager.active = new Scene(name);
            building = true;
            try { BuildScene?.Invoke(name); }
            finally { building = false; }
            AwakePending(objects.ToArray());
        }

        internal static void Register(GameObject g) => objects.Add(g);

        internal static void AwakePending(IEnumerable<GameObject> tree)
        {
            if (building) return;
            foreach (GameObject g in tree.ToArray())
                foreach (Component c in g.components.ToArray())
                    if (c is Behaviour b && !b.awoken && !b.destroyed && g.activeInHierarchy)
                    {
                        b.awoken = true;
                        Call(b, "Awake");
                    }
        }

        internal static void Call(Behaviour b, string message)
        {
            var key = (b.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = b.GetType(); m == null && t != typeof(Behaviour); t = t.BaseType)
                    m = t.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                messages[key] = m;
            }
            if (m != null) Safe(() => m.Invoke(b, null));
        }

        /// <summary>Runs a piece of the game; an exception is printed and the game goes on, as in the engine.</summary>
        public static void Safe(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
                Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
            }
        }

        internal static void Destroy(Object obj)
        {
            if (obj is object && !obj.destroyed && !toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject root = obj as GameObject;
            if (root == null)
            {
                var c = (Component)obj;
                c.destroyed = true;
                c.go.components.Remove(c);
                return;
            }
            foreach (GameObject g in root.Tree().ToArray())
            {
                foreach (Component c in g.components.ToArray())
                {
                    if (c is Behaviour b && b.awoken)
                    {
                        if (b.isActiveAndEnabled) Call(b, "OnDisable");
                        Call(b, "OnDestroy");
                    }
                    c.destroyed = true;
                }
                g.destroyed = true;
                objects.Remove(g);
            }
            coroutines.RemoveAll(c => c.owner.destroyed);
            root.transform.SetParent(null, false);
        }

        internal static void Deactivated(GameObject g, List<Behaviour> wereEnabled)
        {
            foreach (Behaviour b in wereEnabled)
                if (!b.isActiveAndEnabled) Call(b, "OnDisable");
            foreach (Coroutine c in coroutines)
                if (!c.owner.gameObject.activeInHierarchy) c.done = true;
        }

        internal static T Find<T>() where T : Object
        {
            foreach (GameObject g in objects.ToArray())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (Component c in g.components)
                        if (c is T t && !c.destroyed) return t;
            return null;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            // Returns null without a message on an inactive object; Unity logs an error.
            if (!owner.gameObject.activeInHierarchy) return null;
            var c = new Coroutine { owner = owner, routine = routine, startFrame = frameCount };
            c.Resume();
            if (!c.done) coroutines.Add(c);
            return c;
        }

        internal static GameObject Clone(GameObject src, Transform parent, Vector3? position)
        {
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            bool was = building;
            building = true;
            GameObject root = CloneTree(src, parent, map);
            root.name = src.name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            building = was;
            if (position.HasValue) root.transform.position = position.Value;
            AwakePending(root.Tree());
            return root;
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            map[src] = g;
            map[src.transform] = g.transform;
            g.activeSelfFlag = src.activeSelfFlag;
            g.transform.CopyFrom(src.transform);
            if (parent != null) g.transform.SetParent(parent, false);
            foreach (Component c in src.components.Skip(1)) map[c] = g.AddComponent(c.GetType());
            foreach (Transform child in src.transform) CloneTree(child.gameObject, g.transform, map);
            return g;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            if (from is Behaviour b) ((Behaviour)to).enabledFlag = b.enabledFlag;
            // Copies every instance field, serialized or not, while Unity's Instantiate copies
            // only serialized ones; references into the copied tree are redirected to the copies.
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // UnityEvent fields keep the new component's own value, so the copy has none
                    // of the original's listeners; Unity copies the persistent ones.
                    if (typeof(Events.UnityEventBase).IsAssignableFrom(f.FieldType)) continue;
                    object value = f.GetValue(from);
                    if (value is Object o && map.TryGetValue(o, out Object copy)) value = copy;
                    f.SetValue(to, value);
                }
        }
    }

    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int startFrame;
        internal float wait;
        internal bool done;

        internal void Step(float dt)
        {
            if (done || startFrame == Engine.frameCount) return;
            if (owner.destroyed || !owner.gameObject.activeInHierarchy) { done = true; return; }
            wait -= dt;
            if (wait > 0.0001f) return;
            Resume();
        }

        internal void Resume()
        {
            bool more = false;
            Engine.Safe(() => more = routine.MoveNext());
            if (!more) { done = true; return; }
            // Any other yield, whether null or a nested Coroutine, resumes next frame; Unity waits
            // for a yielded Coroutine to finish.
            wait = routine.Current is WaitForSeconds w ? w.seconds : 0f;
        }
    }
}
