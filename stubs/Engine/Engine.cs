// Stand-in for the engine (Unity): the player loop, game time, coroutines, Invoke, animator events
// and scene loading. The host registers a builder for each scene and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        public static readonly List<Exception> Errors = new List<Exception>();
        public static string scene { get; private set; }
        public static bool quit;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static bool building;
        internal static double now;
        internal static AsyncOperation pending;
        static int frameCount;
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly List<string> buildOrder = new List<string>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Timer> timers = new List<Timer>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        class Timer
        {
            public Object owner;
            public double at;
            public float rate;
            public string method;
            public Action act;
        }

        public static void RegisterScene(string name, Action build)
        {
            if (!builders.ContainsKey(name)) buildOrder.Add(name);
            builders[name] = build;
        }

        internal static string SceneAt(int index) { return buildOrder[index]; }

        // A fresh engine: no objects, no saved values, time at 0.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToArray()) Kill(go);
            objects.Clear();
            routines.Clear();
            timers.Clear();
            doomed.Clear();
            Errors.Clear();
            pending = null;
            quit = false;
            building = false;
            now = 0;
            frameCount = 0;
            scene = null;
            Time.timeScale = 1f;
            PlayerPrefs.DeleteAll();
            RenderSettings.Reset();
            Input.EndFrame();
        }

        // The old scene's objects go, but those kept by DontDestroyOnLoad; the builder makes the new
        // one, then every active object wakes (Awake, OnEnable) before any Start.
        public static void Load(string name)
        {
            if (!builders.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded: it is not registered");
                return;
            }
            foreach (GameObject go in objects.ToArray())
                if (go && go.transform.parent == null && !go.keep) DestroyNow(go);
            scene = name;
            building = true;
            try { builders[name](); }
            finally { building = false; }
            foreach (GameObject go in objects.ToArray())
                foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
                    if (b && !b.awake && go.activeInHierarchy) Enable(b);
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !quit; i--) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            // Each frame advances game time by a fixed 0.02 seconds times timeScale. Unlike the
            // engine, there is no real clock or varying frame length, so Run(1) is always exactly
            // 50 frames.
            float dt = FrameTime * Time.timeScale;
            now += dt;
            GameObject[] all = objects.ToArray();
            foreach (GameObject go in all)
                foreach (MonoBehaviour mb in Live(go))
                    if (!mb.started)
                    {
                        mb.started = true;
                        Call(mb, "Start", null);
                    }
            foreach (GameObject go in all)
                foreach (MonoBehaviour mb in Live(go))
                    if (mb.started) Call(mb, "Update", null);
            foreach (Coroutine r in routines.ToArray())
                if (routines.Contains(r) && frameCount > r.frame && now + 1e-6 >= r.at) Step(r);
            foreach (Timer t in timers.ToArray())
            {
                if ((object)t.owner != null && !t.owner) timers.Remove(t);
                if (!timers.Contains(t) || now + 1e-6 < t.at) continue;
                if (t.rate > 0) t.at += t.rate;
                else timers.Remove(t);
                t.act();
            }
            foreach (GameObject go in all)
                foreach (Animator a in go.components.OfType<Animator>().ToArray())
                    if (a && a.enabled && go.activeInHierarchy) a.Advance(dt);
            Object[] dying = doomed.ToArray();
            doomed.Clear();
            foreach (Object o in dying) DestroyNow(o);
            Input.EndFrame();
            if (pending != null && --pending.framesLeft > 0) pending.progress = 0.9f;
            else if (pending != null)
            {
                AsyncOperation op = pending;
                pending = null;
                Load(op.scene);
                op.progress = 1f;
                op.isDone = true;
            }
        }

        static IEnumerable<MonoBehaviour> Live(GameObject go)
        {
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                if (mb && mb.awake && mb.enabled && go.activeInHierarchy) yield return mb;
        }

        internal static AsyncOperation Request(string name, int frames)
        {
            pending = new AsyncOperation { scene = name, framesLeft = frames };
            return pending;
        }

        internal static void Enable(Behaviour b)
        {
            if (!b.awake)
            {
                b.awake = true;
                Call(b, "Awake", null);
            }
            if (b && b.enabled && b.gameObject.activeInHierarchy)
            {
                if (b is Animator a) a.time = 0;
                Call(b, "OnEnable", null);
            }
        }

        internal static void Activation(GameObject go, bool on)
        {
            if (building) return;
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToArray())
            {
                if (!b || go.activeInHierarchy != on) continue;
                if (on) Enable(b);
                else
                {
                    if (b.awake && b.enabled) Call(b, "OnDisable", null);
                    StopCoroutines(b);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
                if (child.gameObject.activeSelf) Activation(child.gameObject, on);
        }

        internal static GameObject Clone(GameObject original)
        {
            var copies = new Dictionary<Object, Object>();
            GameObject copy = CloneTree(original, null, copies);
            copy.name = original.name + "(Clone)";
            // References inside the copied tree point at the copies, as in the engine.
            foreach (Component c in copies.Values.OfType<Component>())
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (typeof(Object).IsAssignableFrom(f.FieldType) && f.GetValue(c) is Object v && copies.TryGetValue(v, out Object mapped))
                            f.SetValue(c, mapped);
            if (copy.activeSelf) Activation(copy, true);
            return copy;
        }

        static GameObject CloneTree(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            var t = (Transform)original.transform.Copy();
            t.children = new List<Transform>();
            t.parentTransform = parent;
            if (parent != null) parent.children.Add(t);
            var go = new GameObject(original, t);
            copies[original] = go;
            copies[original.transform] = t;
            foreach (Component c in original.components.Skip(1))
            {
                if (!c) continue;
                // Unlike the engine, which copies only serialized fields through serialization,
                // MemberwiseClone copies every field, private and unserialized ones too. A list or
                // array field stays shared with the original rather than copied, and only single
                // Object fields are pointed at the copies afterwards.
                Component cc = c.Copy();
                cc.gameObject = go;
                if (cc is Behaviour b) b.awake = false;
                if (cc is MonoBehaviour mb) mb.started = false;
                go.components.Add(cc);
                copies[c] = cc;
            }
            foreach (Transform child in original.transform.children.ToArray())
                CloneTree(child.gameObject, t, copies);
            return go;
        }

        internal static void Destroy(Object o, float delay)
        {
            if (!o) return;
            if (delay > 0) timers.Add(new Timer { at = now + delay, act = () => DestroyNow(o) });
            else doomed.Add(o);
        }

        static void DestroyNow(Object o)
        {
            if (!o) return;
            if (o is GameObject go)
            {
                if (go.activeInHierarchy) Activation(go, false);
                if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                Kill(go);
                return;
            }
            var c = (Component)o;
            if (c is Behaviour b && b.awake && b.enabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable", null);
            c.gameObject.components.Remove(c);
            c.destroyed = true;
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            foreach (Component c in go.components) c.destroyed = true;
            objects.Remove(go);
            foreach (Transform child in go.transform.children.ToArray()) Kill(child.gameObject);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var r = new Coroutine { owner = owner, routine = routine };
            routines.Add(r);
            Step(r);
            return r;
        }

        static void Step(Coroutine r)
        {
            bool more;
            try { more = r.owner && r.routine.MoveNext(); }
            catch (Exception x) { Report(x); more = false; }
            if (!more)
            {
                routines.Remove(r);
                return;
            }
            r.frame = frameCount;
            // Unlike the engine, only WaitForSeconds delays a coroutine here. Yielding a Coroutine
            // or an AsyncOperation resumes on the next frame instead of waiting for it to finish,
            // as does yielding any other value.
            r.at = r.routine.Current is WaitForSeconds w ? now + w.seconds : now;
        }

        internal static void StopCoroutines(Behaviour owner)
        {
            routines.RemoveAll(r => ReferenceEquals(r.owner, owner));
        }

        internal static void Invoke(MonoBehaviour owner, string method, float time, float rate)
        {
            timers.Add(new Timer
            {
                owner = owner,
                at = now + time,
                rate = rate,
                method = method,
                act = () =>
                {
                    if (!Call(owner, method, null)) Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called.");
                }
            });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            timers.RemoveAll(t => ReferenceEquals(t.owner, owner) && t.method == method);
        }

        // Calls a method by name, private ones too, as the engine does for its messages.
        internal static bool Call(Object target, string name, object arg)
        {
            Type type = target.GetType();
            if (!methods.TryGetValue((type, name, arg != null), out MethodInfo m))
            {
                for (Type t = type; t != null && m == null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && x.GetParameters().Length <= 1)
                        .OrderBy(x => x.GetParameters().Length == (arg != null ? 1 : 0) ? 0 : 1)
                        .FirstOrDefault();
                methods[(type, name, arg != null)] = m;
            }
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { Convert(arg, ps[0].ParameterType) };
            try { m.Invoke(target, args); }
            catch (TargetInvocationException x) { Report(x.InnerException); }
            return true;
        }

        static object Convert(object value, Type type)
        {
            if (value == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
            if (type.IsInstanceOfType(value)) return value;
            return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        static void Report(Exception x)
        {
            Errors.Add(x);
            Debug.LogError(x);
        }
    }

    public static class Time
    {
        public static float timeScale = 1f;
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal double at;
    }

    public class AsyncOperation : YieldInstruction
    {
        internal string scene;
        internal int framesLeft;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    // The animator of a stand-in: no clips are played, but an event is sent by method name once the
    // clip has played for its time while the animator is enabled and active (to its own object, or
    // to the receiver the scene names).
    public class Animator : Behaviour
    {
        internal double time;
        readonly List<(float at, string method, GameObject receiver)> events = new List<(float, string, GameObject)>();

        public void AddEvent(float at, string method, GameObject receiver = null) { events.Add((at, method, receiver)); }

        internal void Advance(float dt)
        {
            double before = time;
            time += dt;
            foreach (var e in events.ToArray())
                if (before + 1e-6 < e.at && e.at <= time + 1e-6) (e.receiver ?? gameObject).SendMessage(e.method);
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // The scene loads at the end of the frame; loaded in the background, it shows progress 0.9
        // for a frame first.
        public static void LoadScene(string sceneName) { Engine.Request(sceneName, 1); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Engine.Request(sceneName, 3); }
        /// <summary>
        /// The build index here is the position in the order in which scenes were first registered,
        /// not a build settings list.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) { return Engine.Request(Engine.SceneAt(sceneBuildIndex), 3); }
    }
}
