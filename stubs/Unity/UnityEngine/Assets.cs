// Stand-in for Unity's serialized assets: prefabs, scenes and placeholder art read from the JSON
// files under Assets/ (DESIGN.md, "Prefab and scene files"), and Resources.Load over them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class Assets
    {
        static string root;
        /// <summary>The Assets folder; found above the running program unless set.</summary>
        public static string Root
        {
            get
            {
                if (root != null) return root;
                for (DirectoryInfo d = new DirectoryInfo(AppContext.BaseDirectory); d != null; d = d.Parent)
                    if (Directory.Exists(Path.Combine(d.FullName, "Assets", "Resources"))) return root = Path.Combine(d.FullName, "Assets");
                return root = Path.GetFullPath("Assets");
            }
            set { root = value; }
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        public static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type t)) return t;
            foreach (string file in Directory.GetFiles(AppContext.BaseDirectory, "*.dll"))
                if (!AppDomain.CurrentDomain.GetAssemblies().Any(a => !a.IsDynamic && a.Location == file))
                    try { Assembly.LoadFrom(file); } catch (BadImageFormatException) { }
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
                foreach (string ns in new[] { "", "UnityEngine.", "SimpleSQL." })
                    if ((t = a.GetType(ns + name)) != null) return types[name] = t;
            throw new InvalidOperationException("no type " + name);
        }

        internal static void LoadScene(string name)
        {
            string file = Path.Combine(Root, "Scenes", name + ".json");
            if (!File.Exists(file)) { Debug.LogError("Scene '" + name + "' is not in the build"); return; }
            List<GameObject> made = Build(JToken.Parse(File.ReadAllText(file)), true);
            foreach (GameObject g in made) Engine.Activate(g);
        }

        /// <summary>Reads one asset file's JSON: a prefab (not in the scene) or a placeholder asset.</summary>
        public static Object FromJson(string json, string assetName)
        {
            JToken j = JToken.Parse(json);
            if (j is JObject o && o["asset"] != null)
            {
                string kind = (string)o["asset"];
                Object a;
                if (kind == "AudioClip")
                    a = AudioClip.Create(assetName, (int)(((float?)o["length"] ?? 1f) * 44100), 1, 44100, false, false);
                else if (kind == "Sprite") a = new Sprite();
                else if (kind == "TextAsset") a = new TextAsset { text = (string)o["text"] ?? "" };
                else a = new Texture2D((int?)o["width"] ?? 2, (int?)o["height"] ?? 2);
                a.name = assetName;
                return a;
            }
            return Build(j, false).FirstOrDefault();
        }

        static List<GameObject> Build(JToken j, bool inScene)
        {
            Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();
            List<KeyValuePair<Component, JObject>> pending = new List<KeyValuePair<Component, JObject>>();
            List<GameObject> made = new List<GameObject>();
            foreach (JObject o in j is JArray a ? a.Children<JObject>().ToList() : new List<JObject> { (JObject)j })
                made.Add(BuildObject(o, null, named, pending, inScene));
            foreach (KeyValuePair<Component, JObject> p in pending) SetFields(p.Key, p.Value, named);
            return made;
        }

        static GameObject BuildObject(JObject o, Transform parent, Dictionary<string, GameObject> named,
            List<KeyValuePair<Component, JObject>> pending, bool inScene)
        {
            GameObject g = new GameObject((string)o["name"] ?? "GameObject", false) { inScene = inScene };
            if (o["tag"] != null && (string)o["tag"] != "") g.tag = (string)o["tag"];
            if (o["active"] != null && !(bool)o["active"]) g.SetActive(false);
            if (o["position"] != null) g.transform.localPosition = o["position"].ToObject<Vector3>();
            if (o["scale"] != null) g.transform.localScale = o["scale"].ToObject<Vector3>();
            if (parent != null) { g.transform.parentT = parent; parent.children.Add(g.transform); }
            else if (inScene) Engine.roots.Add(g);
            if (!named.ContainsKey(g.name)) named[g.name] = g;
            foreach (JObject c in o["components"]?.Children<JObject>() ?? Enumerable.Empty<JObject>())
            {
                Component comp = (Component)Activator.CreateInstance(FindType((string)(c["component"] ?? c["type"])), true);
                comp.go = g;
                g.components.Add(comp);
                if (c["enabled"] != null && comp is Behaviour b) b.enabled = (bool)c["enabled"];
                pending.Add(new KeyValuePair<Component, JObject>(comp, c));
            }
            foreach (JObject c in o["children"]?.Children<JObject>() ?? Enumerable.Empty<JObject>())
                BuildObject(c, g.transform, named, pending, inScene);
            return g;
        }

        static void SetFields(Component comp, JObject values, Dictionary<string, GameObject> named)
        {
            foreach (FieldInfo f in Engine.SerializedFields(comp.GetType()))
            {
                JToken v = values[f.Name];
                if (f.Name == "type" && values["component"] == null) v = null;
                if (v != null) f.SetValue(comp, Convert(v, f.FieldType, named));
                else if (f.GetValue(comp) == null) f.SetValue(comp, Default(f, comp, values["blank"] != null));
            }
        }

        static object Default(FieldInfo f, Component owner, bool blank)
        {
            Type t = f.FieldType;
            if (t == typeof(string)) return "";
            if (t.IsArray) return Array.CreateInstance(t.GetElementType(), 0);
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(t);
            if (blank || !f.IsPublic) return null;
            Transform named = owner.transform.children.FirstOrDefault(c => c.name == f.Name);
            if (named != null && t == typeof(GameObject)) return named.gameObject;
            if (named != null && typeof(Component).IsAssignableFrom(t)) return named.gameObject.GetComponent(t);
            // Unity leaves an unset object reference null. Here a child named after the field is
            // made instead, with the field's component on it, so public references left out of the
            // JSON still point at something.
            if (t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && !t.IsAbstract))
            {
                GameObject child = new GameObject(f.Name, false) { inScene = owner.gameObject.inScene };
                child.transform.parentT = owner.transform;
                owner.transform.children.Add(child.transform);
                if (t == typeof(GameObject)) return child;
                if (t == typeof(Transform)) return child.transform;
                Component c = (Component)Activator.CreateInstance(t, true);
                c.go = child;
                child.components.Add(c);
                SetFields(c, new JObject { ["blank"] = true }, null);
                return c;
            }
            if (!typeof(Object).IsAssignableFrom(t) && t.IsClass && t.IsSerializable && t.GetConstructor(Type.EmptyTypes) != null)
                return Activator.CreateInstance(t);
            return null;
        }

        static object Convert(JToken v, Type t, Dictionary<string, GameObject> named)
        {
            if (v.Type == JTokenType.Null) return null;
            if (v.Type == JTokenType.String && typeof(Object).IsAssignableFrom(t))
            {
                string s = (string)v;
                Object o = s.StartsWith("@") ? Resources.Load(s.Substring(1))
                    : s.StartsWith("#") && named != null && named.TryGetValue(s.Substring(1), out GameObject g) ? g : null;
                if (o == null) { Debug.LogError("unresolved " + s); return null; }
                if (o is GameObject go && t != typeof(GameObject) && t != typeof(Object)) return go.GetComponent(t);
                return o;
            }
            if (v is JArray arr && (t.IsArray || typeof(IList).IsAssignableFrom(t)))
            {
                Type e = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(e));
                foreach (JToken x in arr) list.Add(Convert(x, e, named));
                if (!t.IsArray) return list;
                Array a = Array.CreateInstance(e, list.Count);
                list.CopyTo(a, 0);
                return a;
            }
            if (v is JObject fields && t.IsClass && t != typeof(string))
            {
                object o = Activator.CreateInstance(t, true);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public))
                    if (fields[f.Name] != null) f.SetValue(o, Convert(fields[f.Name], f.FieldType, named));
                return o;
            }
            return v.ToObject(t);
        }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        public static Object Load(string path)
        {
            if (cache.TryGetValue(path, out Object o)) return o;
            string file = Path.Combine(Assets.Root, "Resources", path + ".json");
            if (!File.Exists(file)) return null;
            return cache[path] = Assets.FromJson(File.ReadAllText(file), Path.GetFileName(path));
        }
        public static Object Load(string path, Type type)
        {
            Object o = Load(path);
            if (o is GameObject g && typeof(Component).IsAssignableFrom(type)) return g.GetComponent(type);
            return type.IsInstanceOfType(o) ? o : null;
        }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        /// <summary>
        /// Nothing is unloaded and the Resources cache is kept. Unity frees the assets that nothing
        /// references.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }
}
