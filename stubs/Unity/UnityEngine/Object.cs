// Stand-in for Unity's UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour and
// Transform: the object tree and lifecycle that the game's scripts run on (see DESIGN.md).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) { return !IsNull(o); }
        static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b)) return IsNull(a) && IsNull(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && IsNull(this); }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// This gives only the name, unlike Unity, whose ToString adds the object's type in
        /// parentheses.
        /// </summary>
        public override string ToString() { return name; }

        public static Object Instantiate(Object original) { return Engine.Instantiate(original); }
        /// <summary>
        /// Only a GameObject copy is moved and rotated here. Unity also places the copied game
        /// object when the original is a component.
        /// </summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            Object o = Engine.Instantiate(original);
            if (o is GameObject g) { g.transform.position = position; g.transform.rotation = rotation; }
            return o;
        }
        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Instantiate(original); }
        public static void Destroy(Object o) { Engine.Destroy(o, 0); }
        public static void Destroy(Object o, float t) { Engine.Destroy(o, t); }
        public static void DestroyImmediate(Object o) { Engine.DestroyNow(o); }
        /// <summary>
        /// This stub marks the root of the object's hierarchy to be kept. Unity acts only on root
        /// objects and logs a warning for a child.
        /// </summary>
        public static void DontDestroyOnLoad(Object o)
        {
            GameObject g = o as GameObject ?? (o as Component)?.gameObject;
            if (g != null) g.transform.root.gameObject.keep = true;
        }
        public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
        public static Object FindObjectOfType(Type t)
        {
            foreach (GameObject g in Engine.AllObjects())
                if (g.activeInHierarchy)
                {
                    if (t == typeof(GameObject)) return g;
                    Component c = g.GetComponent(t);
                    if (c != null) return c;
                }
            return null;
        }
    }

    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene, keep;
        bool active = true;
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, Engine.SceneBuilding == 0) { }
        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            components.Add(new Transform { go = this });
            if (inScene) Engine.roots.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public Transform transform { get { return (Transform)components[0]; } }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy
        {
            get { return inScene && !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public void SetActive(bool value)
        {
            if (active == value) return;
            bool was = activeInHierarchy;
            if (was && !value) Engine.Deactivate(this);
            active = value;
            if (!was && activeInHierarchy) Engine.Activate(this);
        }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
        /// <summary>
        /// This sets only this object's own flag, unlike Unity's SetActiveRecursively, which also
        /// sets every child's flag.
        /// </summary>
        public void SetActiveRecursively(bool value) { SetActive(value); }
        public bool CompareTag(string t) { return tag == t; }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type t)
        {
            Component c = (Component)Activator.CreateInstance(t, true);
            c.go = this;
            components.Add(c);
            if (activeInHierarchy) Engine.Wake(c);
            return c;
        }
        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
        public Component GetComponent(Type t) { return components.FirstOrDefault(c => t.IsInstanceOfType(c) && !c.destroyed); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && !c.destroyed); }
        public T[] GetComponents<T>() { return components.Where(c => c is T && !c.destroyed).Cast<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>(false).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            List<T> list = new List<T>();
            Collect(this, list, includeInactive);
            return list.ToArray();
        }
        static void Collect<T>(GameObject g, List<T> list, bool includeInactive)
        {
            if (!includeInactive && !g.active) return;
            list.AddRange(g.GetComponents<T>());
            foreach (Transform c in g.transform.children.ToArray()) Collect(c.gameObject, list, includeInactive);
        }
        /// <summary>
        /// This walks every ancestor whether or not it is active. Unity's GetComponentInParent
        /// without includeInactive skips components on inactive game objects.
        /// </summary>
        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        public void SendMessage(string method) { SendMessage(method, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, object value) { SendMessage(method, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string method, SendMessageOptions options) { SendMessage(method, null, options); }
        public void SendMessage(string method, object value, SendMessageOptions options)
        {
            if (!Engine.Send(this, method, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver on " + name);
        }
        public void BroadcastMessage(string method) { BroadcastMessage(method, null, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string method, object value) { BroadcastMessage(method, value, SendMessageOptions.RequireReceiver); }
        public void BroadcastMessage(string method, object value, SendMessageOptions options)
        {
            if (!Engine.Broadcast(this, method, value) && options == SendMessageOptions.RequireReceiver) Debug.LogError("BroadcastMessage " + method + " has no receiver");
        }

        public static GameObject Find(string path)
        {
            foreach (GameObject g in Engine.AllObjects())
                if (g.activeInHierarchy && (g.name == path || Engine.PathOf(g).EndsWith("/" + path) || Engine.PathOf(g) == path)) return g;
            return null;
        }
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject FindWithTag(string tag) { return FindGameObjectWithTag(tag); }
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Engine.AllObjects().Where(g => g.activeInHierarchy && g.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go.name; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public T GetComponent<T>() { return go.GetComponent<T>(); }
        public Component GetComponent(Type t) { return go.GetComponent(t); }
        public Component GetComponent(string t) { return go.GetComponent(t); }
        public T[] GetComponents<T>() { return go.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return go.GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive) { return go.GetComponentsInChildren<T>(includeInactive); }
        public Component[] GetComponentsInChildren(Type t) { return go.GetComponentsInChildren<Component>(false).Where(t.IsInstanceOfType).ToArray(); }
        public T GetComponentInParent<T>() { return go.GetComponentInParent<T>(); }
        public void SendMessage(string m) { go.SendMessage(m); }
        public void SendMessage(string m, object v) { go.SendMessage(m, v); }
        public void SendMessage(string m, SendMessageOptions o) { go.SendMessage(m, o); }
        public void SendMessage(string m, object v, SendMessageOptions o) { go.SendMessage(m, v, o); }
        public void BroadcastMessage(string m) { go.BroadcastMessage(m); }
        public void BroadcastMessage(string m, object v) { go.BroadcastMessage(m, v); }
        public void BroadcastMessage(string m, object v, SendMessageOptions o) { go.BroadcastMessage(m, v, o); }
        public bool CompareTag(string t) { return go.CompareTag(t); }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }
    }

    public class Behaviour : Component
    {
        bool isEnabled = true;
        internal bool awoken, started;
        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                isEnabled = value;
                if (go != null && go.activeInHierarchy && awoken) Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return isEnabled && go.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine, null); }
        public Coroutine StartCoroutine(string method) { return StartCoroutine(method, null); }
        public Coroutine StartCoroutine(string method, object value)
        {
            MethodInfo m = Engine.FindMethod(GetType(), method, value);
            object[] args = m.GetParameters().Length == 0 ? null : new[] { value };
            return Engine.StartCoroutine(this, (IEnumerator)m.Invoke(this, args), method);
        }
        public void StopCoroutine(string method) { Engine.StopCoroutines(this, method); }
        public void StopCoroutine(IEnumerator routine) { Engine.StopCoroutines(this, routine); }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void StopAllCoroutines() { Engine.StopCoroutines(this, null); }
        public void Invoke(string method, float time) { Engine.Invoke(this, method, time, -1); }
        public void InvokeRepeating(string method, float time, float rate) { Engine.Invoke(this, method, time, rate); }
        public void CancelInvoke() { Engine.CancelInvoke(this, null); }
        public void CancelInvoke(string method) { Engine.CancelInvoke(this, method); }
        public bool IsInvoking(string method) { return Engine.invokes.Any(i => i.owner == this && i.method == method); }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentT;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition, localScale = Vector3.one;
        public Quaternion localRotation = Quaternion.identity;

        public Transform parent
        {
            get { return parentT; }
            set { SetParent(value, true); }
        }
        public void SetParent(Transform p) { SetParent(p, true); }
        public void SetParent(Transform p, bool worldPositionStays)
        {
            bool was = go.activeInHierarchy;
            Vector3 world = position;
            if (parentT != null) parentT.children.Remove(this); else Engine.roots.Remove(go);
            parentT = p;
            if (p != null) { p.children.Add(this); if (p.go.inScene && !go.inScene) Engine.EnterScene(go); }
            else if (go.inScene) Engine.roots.Add(go);
            if (worldPositionStays) position = world;
            if (was && !go.activeInHierarchy) Engine.Deactivate(go);
            else if (!was && go.activeInHierarchy) Engine.Activate(go);
        }
        public Transform root { get { return parentT == null ? this : parentT.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int i) { return children[i]; }
        public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string path) { return Find(path); }
        public void DetachChildren() { foreach (Transform c in children.ToArray()) c.parent = null; }
        public bool IsChildOf(Transform p) { for (Transform t = this; t != null; t = t.parentT) if (t == p) return true; return false; }
        /// <summary>
        /// A root transform always gives 0 in this stub. Unity gives its index among the scene's
        /// root objects.
        /// </summary>
        public int GetSiblingIndex() { return parentT == null ? 0 : parentT.children.IndexOf(this); }

        public Vector3 lossyScale { get { return parentT == null ? localScale : Vector3.Scale(parentT.lossyScale, localScale); } }
        public Quaternion rotation
        {
            get { return parentT == null ? localRotation : parentT.rotation * localRotation; }
            set { localRotation = parentT == null ? value : Quaternion.Inverse(parentT.rotation) * value; }
        }
        public Vector3 position
        {
            get { return parentT == null ? localPosition : parentT.TransformPoint(localPosition); }
            set { localPosition = parentT == null ? value : parentT.InverseTransformPoint(value); }
        }
        public Vector3 TransformPoint(Vector3 p) { return position + rotation * Vector3.Scale(lossyScale, p); }
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            Vector3 s = lossyScale, d = Quaternion.Inverse(rotation) * (p - position);
            return new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
        }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value); } }
        public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
        /// <summary>
        /// LookAt leaves the rotation unchanged here, unlike Unity, which turns the transform to
        /// face the target.
        /// </summary>
        public void LookAt(Transform t) { }
    }
}
