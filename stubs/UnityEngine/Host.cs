// Stand-in for the Unity engine (not Unity's code): the player loop, messages and coroutines, and the host's own
// small API (not Unity's) with which a program registers scenes and resources, runs frames and sends input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Host
    {
        internal const double Step = 1.0 / 60;
        internal static readonly List<GameObject> all = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly Dictionary<string, Object> resources = new Dictionary<string, Object>();
        internal static int frame, levelFrame;
        internal static string pendingLevel;
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int hold;
        static double Now => frame * Step;

        internal sealed class Routine
        {
            internal MonoBehaviour owner;
            internal IEnumerator steps;
            internal bool invoke, endOfFrame, over;
            internal double wake;
        }

        // Forgets every object, scene and resource, and reads the saved preferences under persistentDataPath.
        public static void Reset(string persistentDataPath)
        {
            all.Clear();
            doomed.Clear();
            resources.Clear();
            scenes.Clear();
            routines.Clear();
            frame = levelFrame = 0;
            pendingLevel = null;
            SetScreen(1280, 720);
            SetMouse(0, 0);
            SetOnline(true);
            Directory.CreateDirectory(persistentDataPath);
            Application.persistentDataPath = persistentDataPath;
            PlayerPrefs.Load();
            Social.boards.Clear();
            Social.localUser = new LocalUser();
            Random.source = new System.Random();
        }

        public static void AddScene(string name, Action build) => scenes[name] = build;

        public static void AddResource(string path, Func<GameObject> build)
        {
            hold++;
            resources[path] = Prefab(build());
            hold--;
        }

        // Keeps a root object and its children out of the scene: they get no messages, and Instantiate copies them in.
        public static GameObject Prefab(GameObject root)
        {
            root.prefab = true;
            return root;
        }

        public static void LoadScene(string name)
        {
            if (!scenes.TryGetValue(name, out var build))
            {
                Debug.LogError("Scene " + name + " is not registered");
                return;
            }
            foreach (var g in all.Where(g => g.transform.parent == null && g.InScene && !g.keep).ToList()) Kill(g);
            levelFrame = frame;
            hold++;
            build();
            hold--;
            foreach (var g in all.Where(g => g.transform.parent == null).ToList()) Refresh(g);
            int.TryParse(name, out var level);
            foreach (var b in Behaviours()) Call(b, "OnLevelWasLoaded", level);
        }

        public static void Run(float seconds)
        {
            for (long n = (long)Math.Round(seconds / Step); n > 0; n--) Frame();
        }

        /// <summary>
        /// Each frame sends Start, Update and LateUpdate and resumes coroutines; unlike Unity's
        /// loop, there is no FixedUpdate step.
        /// </summary>
        static void Frame()
        {
            frame++;
            var behaviours = Behaviours();
            foreach (var b in behaviours.Where(b => b.live && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            Each(behaviours, "Update");
            Resume(false);
            Each(behaviours, "LateUpdate");
            Resume(true);
            while (doomed.Count > 0)
            {
                Kill(doomed[0]);
                doomed.RemoveAt(0);
            }
            if (pendingLevel == null) return;
            var next = pendingLevel;
            pendingLevel = null;
            LoadScene(next);
        }

        static List<MonoBehaviour> Behaviours() => all.Where(g => g.InScene).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.live).ToList();

        static void Each(List<MonoBehaviour> behaviours, string message)
        {
            foreach (var b in behaviours)
                if (b.live && b.started) Call(b, message);
        }

        static void Kill(GameObject g)
        {
            if (g.destroyed) return;
            Mark(g);
            Refresh(g);
            g.transform.parent?.children.Remove(g.transform);
            all.RemoveAll(o => o.destroyed);
        }

        static void Mark(GameObject g)
        {
            g.destroyed = true;
            g.components.ForEach(c => c.destroyed = true);
            g.transform.children.ForEach(c => Mark(c.gameObject));
        }

        // Sends Awake, OnEnable and OnDisable as objects and scripts come and go, and stops the coroutines of inactive ones.
        internal static void Refresh(GameObject g)
        {
            if (hold > 0) return;
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList())
            {
                if (!b.awoken && g.Live)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
                bool on = g.Live && b.enabled;
                if (on != b.live)
                {
                    b.live = on;
                    Call(b, on ? "OnEnable" : "OnDisable");
                }
                if (!g.Live) Stop(r => r.owner == b);
            }
            foreach (var child in g.transform.children.ToList()) Refresh(child.gameObject);
        }

        internal static MethodInfo Method(MonoBehaviour b, string name)
        {
            var key = (b.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return m;
        }

        // A message that returns IEnumerator runs as a coroutine. A script's exception is logged, as Unity does.
        internal static void Call(MonoBehaviour b, string name, object arg = null)
        {
            var m = Method(b, name);
            if (m == null) return;
            try
            {
                if (m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg }) is IEnumerator steps) Begin(b, steps, false);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException);
            }
        }

        internal static void Begin(MonoBehaviour owner, IEnumerator steps, bool invoke)
        {
            var r = new Routine { owner = owner, steps = steps, invoke = invoke };
            routines.Add(r);
            Advance(r);
        }

        internal static void Stop(Predicate<Routine> match)
        {
            routines.FindAll(match).ForEach(r => r.over = true);
            routines.RemoveAll(match);
        }

        static void Resume(bool endOfFrame)
        {
            foreach (var r in routines.ToList())
                if (!r.over && r.endOfFrame == endOfFrame && Now + 1e-9 >= r.wake) Advance(r);
        }

        static void Advance(Routine r)
        {
            r.endOfFrame = false;
            bool more;
            try
            {
                more = r.steps.MoveNext();
            }
            catch (Exception e)
            {
                Debug.LogError(e);
                more = false;
            }
            if (r.over) return;
            if (!more)
            {
                Stop(x => x == r);
                return;
            }
            r.endOfFrame = r.steps.Current is WaitForEndOfFrame;
            r.wake = Now + (r.steps.Current is WaitForSeconds wait ? wait.seconds : r.endOfFrame ? 0 : Step / 2);
        }

        // Copies an object's whole hierarchy with its components; references inside the copy point at the copies.
        internal static Object Copy(Object original, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            hold++;
            var copy = Clone(original as GameObject ?? ((Component)original).gameObject, map);
            foreach (var pair in map.Where(p => p.Key is Component)) CopyFields(pair.Key, pair.Value, map);
            copy.name += "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            hold--;
            Refresh(copy);
            return map[original];
        }

        static GameObject Clone(GameObject source, Dictionary<Object, Object> map)
        {
            var copy = new GameObject(source.name) { tag = source.tag, active = source.active };
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (var c in source.components.Skip(1)) map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
            foreach (var child in source.transform.children) Clone(child.gameObject, map).transform.Link(copy.transform);
            return copy;
        }

        // Like Unity, copies the engine's own fields and the scripts' public ones.
        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            // Only Object references and arrays are remapped, so a List or other reference-type
            // field ends up shared by the original and the copy. Unity's Instantiate gives the
            // copy its own serialized lists.
            for (var t = from.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.Attributes & FieldAttributes.NotSerialized) == 0 && (f.IsPublic || t.Assembly == typeof(Host).Assembly)) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out var copy)) return copy;
            if (!(value is Array array)) return value;
            var result = (Array)array.Clone();
            for (int i = 0; i < array.Length; i++) result.SetValue(Remap(array.GetValue(i), map), i);
            return result;
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        public static void SetMouse(float x, float y) => Input.mousePosition = new Vector3(x, y, 0);

        public static void SetOnline(bool online) =>
            Application.internetReachability = online ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;

        public static List<GameObject> Objects => all.Where(g => g.InScene).ToList();

        public static IReadOnlyDictionary<string, object> Prefs => PlayerPrefs.values;

        // A name may be a path such as "Car/Front": it matches an object whose own and parents' names end that path.
        public static GameObject Find(string path, bool inactiveToo) =>
            all.FirstOrDefault(g => g.InScene && (inactiveToo || g.activeInHierarchy) && Named(g, path.Split('/')));

        static bool Named(GameObject g, string[] names)
        {
            for (int i = names.Length - 1; i >= 0; i--, g = g.transform.parent?.gameObject)
                if (g == null || g.name != names[i]) return false;
            return true;
        }

        // Mouse, application and other messages go to every script of an active object, enabled or not, as Unity sends them.
        public static bool Send(string name, string message, object arg = null)
        {
            var g = Find(name, false);
            if (g != null) Deliver(g, message, arg);
            return g != null;
        }

        // An application message, such as OnApplicationPause, goes to every active object in the same way.
        public static void SendAll(string message, object arg = null)
        {
            foreach (var g in all.Where(g => g.Live).ToList()) Deliver(g, message, arg);
        }

        // A contact between two active objects with enabled colliders, reported to both as the physics engine does.
        public static bool Contact(string message, string a, string b)
        {
            var first = Find(a, false);
            var second = Find(b, false);
            if (!Touchable(first) || !Touchable(second)) return false;
            bool trigger = message.StartsWith("OnTrigger");
            Deliver(first, message, trigger ? second.GetComponent<Collider>() : (object)new Collision(second));
            Deliver(second, message, trigger ? first.GetComponent<Collider>() : (object)new Collision(first));
            return true;
        }

        /// <summary>
        /// Only an enabled collider is checked, unlike Unity, where at least one of the two objects
        /// also needs a Rigidbody for any collision or trigger message.
        /// </summary>
        static bool Touchable(GameObject g) => g != null && g.GetComponent<Collider>() is Collider c && c.enabled;

        static void Deliver(GameObject g, string message, object arg)
        {
            foreach (var b in g.components.OfType<MonoBehaviour>().ToList()) Call(b, message, arg);
        }
    }
}
