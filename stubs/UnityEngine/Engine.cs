// Stand-in for the Unity engine's player loop: scenes, messages, coroutines, invokes, destroys,
// and the calls through which the example plays the engine's part (frames, keys, touches).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal float waitUntil;
        internal int steppedFrame = -1;
    }

    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>(), keysUp = new HashSet<KeyCode>();
        static bool loading;
        static int pendingScene = -1, frame;
        public static int LoadedScene { get; private set; } = -1;
        public static bool Quitting { get; internal set; }

        public static void RegisterScene(string name, Action build) => scenes.Add((name, build));
        internal static string SceneName(int index) => index >= 0 && index < scenes.Count ? scenes[index].name : "";

        /// <summary>Ends the running game: every object goes, kept ones too, and no scene is registered.</summary>
        public static void Reset()
        {
            foreach (var g in all.ToList()) DestroyNow(g);
            all.Clear(); coroutines.Clear(); invokes.Clear(); destroyQueue.Clear(); scenes.Clear();
            keysDown.Clear(); keysUp.Clear();
            pendingScene = -1; LoadedScene = -1; Quitting = false;
            Time.timeScale = 1; Time.time = 0; Time.timeSinceLevelLoad = 0;
            AudioListener.pause = false;
            Social.Active = null;
        }

        internal static IEnumerable<GameObject> Live() => all.Where(g => !g.destroyed);

        /// <summary>An object of the loaded scene by name: an active one first, then the newest.</summary>
        public static GameObject FindAny(string name) =>
            Live().Where(g => g.name == name).Reverse().OrderBy(g => g.activeInHierarchy ? 0 : 1).FirstOrDefault();

        internal static void RequestLoad(int index)
        {
            if (index < 0 || index >= scenes.Count)
                Debug.LogError("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings.");
            else pendingScene = index;
        }

        internal static void RequestLoad(string name)
        {
            int index = scenes.FindIndex(s => s.name == name);
            if (index < 0) Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            else pendingScene = index;
        }

        /// <summary>Loads a scene now, as at the end of a frame.</summary>
        public static void LoadScene(int index)
        {
            foreach (var g in Live().Where(g => g.transform.parent is null && !g.keep).ToList()) DestroyNow(g);
            LoadedScene = index;
            Time.timeSinceLevelLoad = 0;
            loading = true;
            try { scenes[index].build(); } finally { loading = false; }
            foreach (var g in Live().ToList())
                if (g.activeInHierarchy) Wake(g);
        }

        static void Wake(GameObject g)
        {
            foreach (var c in g.components.ToList())
            {
                if (g.destroyed || !g.activeInHierarchy) return;
                if (!c.destroyed) WakeComponent(c);
            }
        }

        static void WakeComponent(Component c)
        {
            if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
            if (c is Behaviour b && b.enabled && !c.destroyed) Call(c, "OnEnable");
        }

        internal static void Added(Component c)
        {
            if (!loading && c.gameObject.activeInHierarchy) WakeComponent(c);
        }

        internal static void ActivationChanged(GameObject root, bool nowActive)
        {
            if (loading) return;
            foreach (var t in root.transform.SelfAndDescendants().ToList())
            {
                var g = t.gameObject;
                if (!ActiveBelow(t, root.transform)) continue;
                if (nowActive) Wake(g);
                else
                {
                    foreach (var c in g.components.OfType<Behaviour>().ToList())
                        if (c.awoken && c.enabled) Call(c, "OnDisable");
                    coroutines.RemoveAll(co => co.owner.gameObject == g);
                }
            }
        }

        static bool ActiveBelow(Transform t, Transform root) => t == root || (t.gameObject.active && ActiveBelow(t.parent, root));

        internal static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject g)
            {
                if (g.activeInHierarchy && !loading) ActivationChanged(g, false);
                foreach (var t in g.transform.SelfAndDescendants().ToList())
                {
                    // No OnDestroy is sent to the destroyed objects' components here; Unity calls
                    // OnDestroy on each of them that had awoken.
                    t.gameObject.destroyed = true;
                    foreach (var c in t.gameObject.components) c.destroyed = true;
                    all.Remove(t.gameObject);
                }
                g.transform.parentT?.children.Remove(g.transform);
            }
            else if (o is Component c)
            {
                if (c is Behaviour b && b.awoken && b.enabled && c.gameObject.activeInHierarchy) Call(c, "OnDisable");
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else o.destroyed = true;
            coroutines.RemoveAll(co => !co.owner);
            invokes.RemoveAll(i => !i.owner);
        }

        internal static T Clone<T>(T original) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source.transform, map);
            copy.name = source.name + "(Clone)";
            foreach (var pair in map.ToList())
                if (pair.Key is Component from && !(from is Transform))
                    CopyFields(from, (Component)pair.Value, map);
            foreach (var c in copy.transform.SelfAndDescendants().SelectMany(t => t.gameObject.components).ToList())
                if (c.gameObject.activeInHierarchy) Added(c);
            return original is GameObject ? copy as T : (T)map[original];
        }

        static GameObject CopyTree(Transform from, Dictionary<Object, Object> map)
        {
            var g = new GameObject(from.name) { tag = from.gameObject.tag, active = from.gameObject.active };
            if (from is RectTransform) g.AddComponent<RectTransform>();
            g.transform.localPosition = from.localPosition;
            g.transform.localRotation = from.localRotation;
            g.transform.localScale = from.localScale;
            map[from.gameObject] = g;
            map[from] = g.transform;
            foreach (var c in from.gameObject.components.Where(c => !(c is Transform)))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.gameObject = g;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (var child in from.children) CopyTree(child, map).transform.SetParent(g.transform, false);
            return g;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            // Every instance field is copied, private and non-serialized ones too, and only
            // references to engine objects and arrays of them are remapped into the copy; Unity's
            // Instantiate copies serialized fields and deep-copies serializable classes and lists.
            for (var type = from.GetType(); type != typeof(MonoBehaviour) && type != typeof(Behaviour) && type != typeof(Component); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out var copy) ? copy : o;
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                var n = (Array)a.Clone();
                for (int i = 0; i < n.Length; i++) n.SetValue(Remap(n.GetValue(i), map), i);
                return n;
            }
            return value;
        }

        static MethodInfo FindMethod(Type type, string name, int maxParams)
        {
            for (; type != null && type != typeof(object); type = type.BaseType)
            {
                var m = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(x => x.Name == name && x.GetParameters().Length <= maxParams).OrderByDescending(x => x.GetParameters().Length).FirstOrDefault();
                if (m != null) return m;
            }
            return null;
        }

        internal static bool HasMethod(Component c, string name) => FindMethod(c.GetType(), name, 1) != null;

        /// <summary>Calls a method by name, any access level; an exception is logged, as the engine does.</summary>
        internal static object Invoke(Component c, string name, object arg, bool withArg)
        {
            var m = FindMethod(c.GetType(), name, withArg ? 1 : 0);
            if (m == null) return null;
            try { return m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); return null; }
        }

        internal static void Call(Component c, string name, object arg = null, bool withArg = false)
        {
            if (Invoke(c, name, arg, withArg) is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
        }

        internal static void SendMessage(GameObject g, string name, object arg)
        {
            bool received = false;
            if (g.activeInHierarchy)
                foreach (var c in g.components.ToList().Where(c => HasMethod(c, name)))
                {
                    received = true;
                    Call(c, name, arg, true);
                }
            if (!received) Debug.LogError("SendMessage " + name + " has no receiver!");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }

        static void Step(Coroutine co)
        {
            co.steppedFrame = frame;
            while (co.stack.Count > 0)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogError(e); more = false; co.stack.Clear(); }
                if (!more) { if (co.stack.Count > 0) co.stack.Pop(); continue; }
                switch (top.Current)
                {
                    case WaitForSeconds w: co.waitUntil = Time.time + w.seconds; return;
                    case IEnumerator nested: co.stack.Push(nested); continue;
                    // A WWW lets the routine go on at once here; Unity resumes it only once the
                    // download is done.
                    case WWW _: continue;
                    // Anything else, null or a Coroutine included, waits one frame; in Unity
                    // yielding a Coroutine waits until that routine has finished.
                    default: return;
                }
            }
            coroutines.Remove(co);
        }

        static IEnumerable<Behaviour> Running() =>
            Live().Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>().Where(b => b.enabled && b.awoken).ToList();

        static void Each(string message)
        {
            foreach (var b in Running())
                if (!b.destroyed && b.enabled && b.gameObject.activeInHierarchy) Call(b, message);
        }

        /// <summary>Runs one frame of FrameTime seconds, scaled by Time.timeScale.</summary>
        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            Starts();
            // Every frame lasts the same scaled FrameTime and FixedUpdate runs exactly once in it;
            // Unity measures each frame's real time and runs FixedUpdate zero or more times per
            // frame at its fixed step.
            Each("FixedUpdate");
            Each("Update");
            foreach (var i in invokes.Where(i => i.at <= Time.time + 1e-4f).ToList())
            {
                invokes.Remove(i);
                if (i.owner) Call(i.owner, i.method);
            }
            foreach (var co in coroutines.ToList())
            {
                if (co.steppedFrame == frame || !coroutines.Contains(co)) continue;
                if (!co.owner || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
                if (co.waitUntil > Time.time + 1e-4f) continue;
                Step(co);
            }
            Each("LateUpdate");
            keysDown.Clear();
            keysUp.Clear();
            foreach (var o in destroyQueue.ToList()) DestroyNow(o);
            destroyQueue.Clear();
            if (pendingScene >= 0)
            {
                int index = pendingScene;
                pendingScene = -1;
                LoadScene(index);
            }
            Starts();
        }

        /// <summary>Start, once, for what became active; the next frame's start, done before any input.</summary>
        static void Starts()
        {
            for (var toStart = Running().Where(b => !b.started).ToList(); toStart.Count > 0; toStart = Running().Where(b => !b.started).ToList())
                foreach (var b in toStart)
                    if (!b.started && !b.destroyed) { b.started = true; Call(b, "Start"); }
        }

        public static void PressKey(KeyCode key) => keysDown.Add(key);
        public static void ReleaseKey(KeyCode key) => keysUp.Add(key);

        /// <summary>The colliders of a and b meet (true) or part (false).</summary>
        public static void Touch(GameObject a, GameObject b, bool meet)
        {
            string message = meet ? "OnTriggerEnter" : "OnTriggerExit";
            foreach (var (self, other) in new[] { (a, b), (b, a) })
            {
                // Messages go whether or not either collider is a trigger or has a rigidbody;
                // Unity sends trigger messages only when one of them is a trigger and a rigidbody
                // takes part.
                var collider = other.GetComponent<Collider>() ?? throw new ArgumentException(other.name + " has no collider");
                foreach (var c in self.components.OfType<MonoBehaviour>().ToList())
                    if (c.enabled && self.activeInHierarchy) Invoke(c, message, collider, true);
            }
        }
    }
}
