// Stand-in for Unity's player loop: frames on a simulated clock, lifecycle messages, coroutines,
// Invoke, SendMessage, Instantiate cloning, Destroy at frame end and scene loading (DESIGN.md).
// The console player and the tests drive it through Engine.Step/Run.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Simulates the player loop on a fixed clock: Step advances time by FrameStep, then runs
    /// Start, Update, due Invoke calls, coroutines, LateUpdate, due destroys and any requested
    /// scene load, in that order. Lifecycle messages are found by reflection and cached by type,
    /// name and argument type. Instantiate copies a hierarchy and its serialized fields, pointing
    /// references inside the copied tree at their clones.
    /// </summary>
    public class YieldInstruction { }
    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string method;
        internal bool done;
    }
    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class WaitForEndOfFrame : YieldInstruction { }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone;
        /// <summary>
        /// Progress is only 0 or 1 here, whereas Unity reports intermediate values while a load
        /// runs.
        /// </summary>
        public float progress { get { return isDone ? 1 : 0; } }
        /// <summary>
        /// LoadPendingLevel loads the scene without checking this flag, unlike Unity, which holds
        /// scene activation while it is false.
        /// </summary>
        public bool allowSceneActivation = true;
    }

    public static class Engine
    {
        /// <summary>
        /// Every frame advances the clock by this fixed step, so deltaTime is always 1/30 s, unlike
        /// Unity, where it follows real frame time.
        /// </summary>
        public const float FrameStep = 1f / 30f;
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static int SceneBuilding;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<Coroutine, float> waits = new Dictionary<Coroutine, float>();
        internal class Invocation { public MonoBehaviour owner; public string method; public float at, rate; }
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> pendingDestroy = new List<KeyValuePair<Object, float>>();
        static string pendingLevel;
        static AsyncOperation pendingOperation;

        public static IEnumerable<GameObject> AllObjects()
        {
            List<GameObject> all = new List<GameObject>();
            foreach (GameObject r in roots.ToArray()) Walk(r, all);
            return all;
        }
        static void Walk(GameObject g, List<GameObject> all)
        {
            if (g.destroyed) return;
            all.Add(g);
            foreach (Transform c in g.transform.children.ToArray()) Walk(c.gameObject, all);
        }
        public static string PathOf(GameObject g)
        {
            Transform p = g.transform.parent;
            return p == null ? g.name : PathOf(p.gameObject) + "/" + g.name;
        }

        /// <summary>Clears the world and the clock: a new run of the player or a test.</summary>
        public static void Reset()
        {
            foreach (GameObject g in AllObjects())
            {
                g.destroyed = true;
                foreach (Component c in g.components) c.destroyed = true;
            }
            roots.Clear(); coroutines.Clear(); waits.Clear(); invokes.Clear(); pendingDestroy.Clear();
            pendingLevel = null; pendingOperation = null; Time.time = 0; Time.frameCount = 0;
            Resources.cache.Clear(); Application.loadedLevelName = null; PlayerPrefs.Reload();
        }

        /// <summary>Runs frames until the simulated clock has advanced by seconds.</summary>
        public static void Run(float seconds)
        {
            float end = Time.time + seconds;
            while (Time.time < end - 0.0001f) Step();
        }

        /// <summary>Runs frames until the condition holds or maxSeconds of simulated time pass.</summary>
        public static bool RunUntil(Func<bool> condition, float maxSeconds)
        {
            float end = Time.time + maxSeconds;
            while (!condition())
            {
                if (Time.time >= end) return false;
                if (WWW.Pending > 0) System.Threading.Thread.Sleep(2);
                Step();
            }
            return true;
        }

        public static void Step()
        {
            Time.deltaTime = FrameStep;
            Time.time += FrameStep;
            Time.frameCount++;
            List<Behaviour> live = AllObjects().Where(g => g.activeInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList<Behaviour>();
            foreach (Behaviour b in live)
                if (!b.started && b.enabled && b.awoken && !b.destroyed && b.gameObject.activeInHierarchy)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (Behaviour b in live)
                if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "Update");
            foreach (Invocation i in invokes.ToArray())
                if (i.at <= Time.time && invokes.Contains(i))
                {
                    if (i.rate < 0) invokes.Remove(i); else i.at += Math.Max(i.rate, FrameStep);
                    if (!i.owner.destroyed) Call(i.owner, i.method);
                }
            foreach (Coroutine c in coroutines.ToArray()) Resume(c);
            coroutines.RemoveAll(c => c.done);
            foreach (Behaviour b in live)
                if (b.started && b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "LateUpdate");
            foreach (KeyValuePair<Object, float> d in pendingDestroy.ToArray())
                if (d.Value <= Time.time) { pendingDestroy.Remove(d); DestroyNow(d.Key); }
            if (pendingLevel != null) LoadPendingLevel();
        }

        // ---- lifecycle ----
        static readonly Dictionary<(Type, string, Type), MethodInfo> methods = new Dictionary<(Type, string, Type), MethodInfo>();
        internal static MethodInfo FindMethod(Type t, string name, object arg)
        {
            var key = (t, name, arg?.GetType());
            if (!methods.TryGetValue(key, out MethodInfo found)) methods[key] = found = Lookup(t, name, arg);
            return found;
        }
        static MethodInfo Lookup(Type t, string name, object arg)
        {
            for (; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name) continue;
                    ParameterInfo[] ps = m.GetParameters();
                    if (ps.Length == 0 || (ps.Length == 1 && (arg == null ? !ps[0].ParameterType.IsValueType : ps[0].ParameterType.IsInstanceOfType(arg)))) return m;
                }
            return null;
        }
        internal static bool Call(Component c, string name) { return Call(c, name, null); }
        internal static bool Call(Component c, string name, object arg)
        {
            MethodInfo m = FindMethod(c.GetType(), name, arg);
            if (m == null) return false;
            object result;
            try { result = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); return true; }
            if (result is IEnumerator e2 && c is MonoBehaviour mb) StartCoroutine(mb, e2, name);
            return true;
        }
        internal static bool Send(GameObject g, string name, object arg)
        {
            if (!g.activeInHierarchy) return false;
            bool any = false;
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour && !c.destroyed) any |= Call(c, name, arg);
            return any;
        }
        internal static bool Broadcast(GameObject g, string name, object arg)
        {
            bool any = false;
            foreach (Transform t in g.transform.children.ToArray()) any |= Broadcast(t.gameObject, name, arg);
            return Send(g, name, arg) | any;
        }
        internal static void Wake(Component c)
        {
            if (c is Behaviour b && !b.awoken)
            {
                b.awoken = true;
                Call(b, "Awake");
                if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
            }
            else if (c is Behaviour b2 && b2.enabled) Call(b2, "OnEnable");
        }
        internal static void Activate(GameObject g)
        {
            if (!g.activeInHierarchy) return;
            foreach (Component c in g.components.ToArray()) if (g.activeInHierarchy && !c.destroyed) Wake(c);
            foreach (Transform t in g.transform.children.ToArray()) Activate(t.gameObject);
        }
        internal static void Deactivate(GameObject g)
        {
            if (!g.activeSelf) return;
            foreach (Transform t in g.transform.children.ToArray()) Deactivate(t.gameObject);
            foreach (Component c in g.components.ToArray())
                if (c is MonoBehaviour b && b.awoken)
                {
                    StopCoroutines(b, null);
                    if (b.enabled) Call(b, "OnDisable");
                }
        }
        internal static void EnterScene(GameObject g)
        {
            g.inScene = true;
            foreach (Transform t in g.transform.children) EnterScene(t.gameObject);
        }

        // ---- coroutines and Invoke ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            Coroutine c = new Coroutine { owner = owner, routine = routine, method = method };
            coroutines.Add(c);
            Advance(c);
            return c;
        }
        static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more) { c.done = true; return; }
            if (c.routine.Current is WaitForSeconds w) waits[c] = Time.time + w.seconds;
        }
        static void Resume(Coroutine c)
        {
            if (c.done) return;
            if (c.owner.destroyed) { c.done = true; return; }
            // A WaitForEndOfFrame gets no special case, so it resumes in the next frame's
            // coroutine pass, whereas Unity resumes it at the end of the same frame.
            object y = c.routine.Current;
            if (y is WaitForSeconds && waits.TryGetValue(c, out float at) && at > Time.time) return;
            if (y is WWW www && !www.isDone) return;
            if (y is AsyncOperation op && !op.isDone) return;
            if (y is Coroutine inner && !inner.done) return;
            waits.Remove(c);
            Advance(c);
        }
        internal static void StopCoroutines(MonoBehaviour owner, object which)
        {
            foreach (Coroutine c in coroutines)
                if (c.owner == owner && (which == null || (which is string s ? c.method == s : c.routine == which))) c.done = true;
        }
        internal static void Invoke(MonoBehaviour owner, string method, float time, float rate)
        {
            invokes.Add(new Invocation { owner = owner, method = method, at = Time.time + time, rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method));
        }

        // ---- destroy ----
        internal static void Destroy(Object o, float t)
        {
            if (!ReferenceEquals(o, null)) pendingDestroy.Add(new KeyValuePair<Object, float>(o, Time.time + t));
        }
        internal static void DestroyNow(Object o)
        {
            if (ReferenceEquals(o, null) || o.destroyed) return;
            // A Transform passed here skips both branches and is only marked destroyed, unlike
            // Unity, which refuses to destroy a Transform and logs an error.
            if (o is GameObject g)
            {
                if (g.activeInHierarchy) Deactivate(g);
                foreach (Transform t in g.transform.children.ToArray()) DestroyNow(t.gameObject);
                foreach (Component c in g.components.ToArray()) if (c is MonoBehaviour b && b.awoken) Call(b, "OnDestroy");
                foreach (Component c in g.components) c.destroyed = true;
                g.destroyed = true;
                if (g.transform.parentT != null) g.transform.parentT.children.Remove(g.transform);
                roots.Remove(g);
            }
            else if (o is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour b && b.awoken)
                {
                    StopCoroutines(b, null);
                    if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
                    Call(b, "OnDestroy");
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        // ---- Instantiate ----
        internal static Object Instantiate(Object original)
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            // Anything other than a GameObject or a component comes back as the same object,
            // whereas Unity returns a copy of such an object.
            if (src == null) return original;
            Dictionary<object, object> map = new Dictionary<object, object>();
            SceneBuilding++;
            GameObject clone;
            try { clone = CloneTree(src, null, map); }
            finally { SceneBuilding--; }
            clone.name = src.name + "(Clone)";
            foreach (KeyValuePair<object, object> p in map.ToArray())
                if (p.Key is Component c) CopyFields(c, (Component)p.Value, map);
            EnterScene(clone);
            roots.Add(clone);
            Activate(clone);
            return original is Component oc ? (Object)map[oc] : clone;
        }
        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            GameObject g = new GameObject(src.name, false) { tag = src.tag, layer = src.layer };
            if (!src.activeSelf) g.SetActive(false);
            map[src] = g;
            Transform t = g.transform;
            t.localPosition = src.transform.localPosition; t.localRotation = src.transform.localRotation; t.localScale = src.transform.localScale;
            map[src.transform] = t;
            if (parent != null) { t.parentT = parent; parent.children.Add(t); }
            foreach (Component c in src.components.Skip(1))
            {
                Component n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = g;
                if (c is Behaviour b) ((Behaviour)n).enabled = b.enabled;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (Transform child in src.transform.children) CloneTree(child.gameObject, t, map);
            return g;
        }
        internal static IEnumerable<FieldInfo> SerializedFields(Type t)
        {
            for (; t != null && t != typeof(Component) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && !f.IsNotSerialized && !f.IsInitOnly && Serializable(f.FieldType))
                        yield return f;
        }
        // The types Unity's serializer keeps: others stay as the constructor left them.
        static bool Serializable(Type t)
        {
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsGenericType || t.IsInterface || t == typeof(object)) return false;
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsSerializable;
        }
        static readonly MethodInfo MemberwiseCopy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);
        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in SerializedFields(from.GetType())) f.SetValue(to, CloneValue(f.GetValue(from), map));
        }
        static object CloneValue(object v, Dictionary<object, object> map)
        {
            if (v is Object o) return map.TryGetValue(o, out object m) ? m : v;
            if (v is Array a)
            {
                Array n = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) n.SetValue(CloneValue(a.GetValue(i), map), i);
                return n;
            }
            if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>))
            {
                IList n = (IList)Activator.CreateInstance(v.GetType());
                foreach (object e in l) n.Add(CloneValue(e, map));
                return n;
            }
            if (v != null && v.GetType().IsClass && v.GetType().IsSerializable && !(v is string) && !(v is Delegate))
            {
                object n = MemberwiseCopy.Invoke(v, null);
                foreach (FieldInfo f in v.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    f.SetValue(n, CloneValue(f.GetValue(v), map));
                return n;
            }
            return v;
        }

        // ---- scenes ----
        internal static void RequestLevel(string name, AsyncOperation op)
        {
            pendingLevel = name;
            pendingOperation = op;
        }
        /// <summary>Loads a scene now: destroys what isn't kept and builds Assets/Scenes/name.json.</summary>
        public static void LoadLevel(string name)
        {
            pendingLevel = null;
            foreach (GameObject g in roots.ToArray()) if (!g.keep) DestroyNow(g);
            Application.loadedLevelName = name;
            Assets.LoadScene(name);
        }
        static void LoadPendingLevel()
        {
            AsyncOperation op = pendingOperation;
            LoadLevel(pendingLevel);
            if (op != null) op.isDone = true;
        }
    }
}
