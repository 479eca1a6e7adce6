// Part of the plain Unity stand-in: the surface a host program (examples/Play, the tests) drives it
// through, doing the engine's part: scenes registered by name, one frame a step, input for the next
// frame, and the lifecycle messages Unity sends to the scripts.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
        static readonly List<string> log = new List<string>();
        // What Debug.Log printed since the start; the helper's lines come in on other threads.
        public static string[] Log { get { lock (log) return log.ToArray(); } }
        public static bool Echo = true;
        public static string SceneName { get; private set; }
        public static bool HasQuit { get; internal set; }
        public const float FrameTime = 1 / 60f, FixedTime = 0.02f;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        internal static readonly List<Tuple<MonoBehaviour, string, float>> invokes = new List<Tuple<MonoBehaviour, string, float>>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly HashSet<KeyCode> nextKeys = new HashSet<KeyCode>();
        static bool nextClick;
        static float fixedTime;
        static GameObject mouseOver;
        internal static bool building;
        internal static string nextScene;

        public static IEnumerable<GameObject> Objects => objects.Where(g => g.activeInHierarchy);

        public static void Print(string line)
        {
            lock (log) log.Add(line);
            if (Echo) Console.WriteLine(line);
        }

        // A new start of the program: everything goes, time starts at 0, the first scene loads and
        // its first frame runs.
        public static void Start(string scene)
        {
            foreach (var g in objects.ToList()) Remove(g);
            destroyQueue.Clear(); invokes.Clear(); coroutines.Clear(); nextKeys.Clear();
            lock (log) log.Clear();
            HasQuit = false; mouseOver = null; visible.Clear(); fixedTime = 0; Time.time = 0;
            Cursor.visible = true;
            // The pointer starts at the centre of the screen.
            Input.mousePosition = new Vector3(Screen.width / 2, Screen.height / 2);
            Load(scene);
            Step();
        }

        // A prefab: an asset outside the scene, copied by Instantiate.
        public static GameObject Prefab(GameObject prefab)
        {
            foreach (var t in prefab.GetComponentsInChildren<Transform>()) objects.Remove(t.gameObject);
            return prefab;
        }

        public static void Key(KeyCode key) => nextKeys.Add(key);
        public static void Click() => nextClick = true;

        // One frame; input, if given, comes in after the Start calls, as the event system's does.
        public static void Step(Action input = null)
        {
            Time.deltaTime = FrameTime;
            Time.time += FrameTime;
            Input.keys.Clear(); Input.keys.UnionWith(nextKeys); nextKeys.Clear();
            Input.click = nextClick; nextClick = false;

            // Step never sends OnEnable, OnDisable or LateUpdate, all of which Unity sends.
            foreach (var b in Live().Where(b => !b.started).ToList())
                if (b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) { b.started = true; Send(b, "Start"); }
            try { input?.Invoke(); }
            catch (Exception e) { e = e.InnerException ?? e; Print(e.GetType().Name + ": " + e.Message); }
            while (fixedTime + FixedTime <= Time.time)
            {
                fixedTime += FixedTime;
                foreach (var b in Live().Where(b => b.started).ToList()) Send(b, "FixedUpdate");
            }
            foreach (var b in Live().Where(b => b.started).ToList()) if (!b.destroyed && b.enabled) Send(b, "Update");
            foreach (var i in invokes.Where(i => i.Item3 <= Time.time).ToList())
            {
                invokes.Remove(i);
                if (!i.Item1.destroyed) Send(i.Item1, i.Item2);
            }
            foreach (var c in coroutines.ToList())
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (c.ready == null || c.ready()) Advance(c);
            }
            MouseMessages();
            foreach (var o in destroyQueue.ToList())
            {
                if (o is GameObject g) Remove(g);
                else if (o is Component c) { c.destroyed = true; c.gameObject.components.Remove(c); }
            }
            destroyQueue.Clear();
            Visibility();
            if (nextScene != null) Load(nextScene);
        }

        // Whether the component, its object or one of the object's parents waits to be destroyed.
        internal static bool Leaving(Component c)
        {
            for (var t = c.transform; t != null; t = t.parent) if (destroyQueue.Contains(t.gameObject)) return true;
            return destroyQueue.Contains(c);
        }

        static IEnumerable<MonoBehaviour> Live()
            => objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.enabled);

        static void Load(string scene)
        {
            nextScene = null;
            foreach (var g in objects.Where(g => g.transform.parent == null && !g.kept).ToList()) Remove(g);
            Visibility();
            SceneName = scene;
            var before = objects.Count;
            building = true;
            try { Scenes[scene](); } finally { building = false; }
            // Awake runs once the whole scene is built and its fields are set.
            Awaken(objects.Skip(before).Where(g => g.transform.parent == null).ToList());
        }

        /// <summary>
        /// No OnDestroy is sent, whether for a scene change or a queued Destroy, whereas Unity
        /// sends it.
        /// </summary>
        static void Remove(GameObject g)
        {
            foreach (var t in g.transform.children.ToList()) Remove(t.gameObject);
            foreach (var c in g.components) c.destroyed = true;
            if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
            g.destroyed = true;
            objects.Remove(g);
        }

        internal static void Awaken(IEnumerable<GameObject> roots)
        {
            foreach (var g in roots.ToList())
            {
                if (!g.activeInHierarchy) continue;
                foreach (var c in g.components.Where(c => !c.awoken).ToList())
                {
                    c.awoken = true;
                    c.OnAwake();
                    if (c is MonoBehaviour b) Send(b, "Awake");
                }
                Awaken(g.transform.children.Select(t => t.gameObject));
            }
        }

        // Calls a script's message method by name, as Unity does; an exception is logged, not thrown.
        internal static void Send(MonoBehaviour b, string method)
        {
            for (var t = b.GetType(); t != typeof(MonoBehaviour); t = t.BaseType)
            {
                var m = t.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                if (m == null) continue;
                try { m.Invoke(b, null); }
                catch (TargetInvocationException e) { Print(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + b.GetType().Name + "." + method + ")"); }
                return;
            }
        }

        static void SendAll(GameObject g, string method)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Send(b, method);
        }

        // OnBecameVisible / OnBecameInvisible when a renderer comes into or leaves a camera's view.
        static void Visibility()
        {
            var cameras = Object.FindObjectsOfType<Camera>().Where(c => c.enabled).ToList();
            foreach (var r in objects.SelectMany(g => g.components).OfType<Renderer>().Concat(visible).ToList())
            {
                bool now = !r.destroyed && r.enabled && r.gameObject.activeInHierarchy && cameras.Any(c => c.Sees(r.transform.position));
                if (now == r.visible) continue;
                r.visible = now;
                if (now) visible.Add(r); else visible.Remove(r);
                SendAll(r.gameObject, now ? "OnBecameVisible" : "OnBecameInvisible");
            }
        }
        static readonly List<Renderer> visible = new List<Renderer>();

        // OnMouseEnter / OnMouseExit when the main camera's mouse ray starts or stops hitting a collider.
        static void MouseMessages()
        {
            // Only enter and exit are sent, whereas Unity also sends OnMouseOver every frame and
            // OnMouseDown and OnMouseUp on clicks.
            var cam = Camera.main;
            GameObject hit = null;
            if (cam != null && Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out var info, float.MaxValue, ~0)) hit = info.collider.gameObject;
            if (hit == mouseOver) return;
            if (mouseOver != null) SendAll(mouseOver, "OnMouseExit");
            mouseOver = hit;
            if (hit != null) SendAll(hit, "OnMouseEnter");
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            Advance(c);
            if (!c.done) coroutines.Add(c);
            return c;
        }

        // Runs a coroutine to its next yield and sets what it waits for.
        static void Advance(Coroutine c)
        {
            c.ready = null;
            while (c.stack.Count > 0)
            {
                bool more;
                try { more = c.stack.Peek().MoveNext(); }
                catch (Exception e) { Print(e.GetType().Name + ": " + e.Message + " (coroutine of " + c.owner.GetType().Name + ")"); more = false; c.stack.Clear(); break; }
                if (!more) { c.stack.Pop(); continue; }
                var y = c.stack.Peek().Current;
                if (y is IEnumerator nested) { c.stack.Push(nested); continue; }
                if (y is WaitForSeconds w) { float until = Time.time + w.seconds; c.ready = () => Time.time >= until; }
                else if (y is Coroutine other) c.ready = () => other.done;
                return;
            }
            c.done = true;
            coroutines.Remove(c);
        }

        internal static GameObject Instantiate(GameObject original, Action<GameObject> place)
        {
            var map = new Dictionary<Object, Object>();
            var copy = Copy(original, null, map);
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Object); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
            place?.Invoke(copy);
            if (!building) Awaken(new[] { copy });
            return copy;
        }

        // A copy of the whole hierarchy whose components are copies of the original's.
        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(parent == null ? original.name + "(Clone)" : original.name) { tag = original.tag, layer = original.layer, active = original.active };
            var t = original.transform;
            g.transform.parent = parent;
            (g.transform.localPosition, g.transform.localRotation, g.transform.localScale) = (t.localPosition, t.localRotation, t.localScale);
            map[original] = g;
            map[t] = g.transform;
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                // MemberwiseClone copies every field, private unserialised ones included, and
                // shares arrays and lists with the original. Only fields that hold an Object
                // directly are remapped afterwards. Unity instead copies serialised fields into
                // separate arrays and remaps references held inside them.
                var copy = (Component)c.Copy();
                copy.gameObject = g;
                copy.awoken = copy.started = false;
                copy.ResetCopy();
                g.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in t.children) Copy(child.gameObject, g.transform, map);
            return g;
        }
    }
}
