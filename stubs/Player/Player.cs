// Stand-in for the Unity player: loads the first scene, runs frames on the simulated clock, takes
// typed commands for the touches and buttons a child would use, and prints what the screen shows.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Player
{
    public const string FirstScene = GlobalStaticParameter.SCENE_MAIN;

    public static void Main(string[] args)
    {
        string server = "127.0.0.1:8080", data = Path.Combine(Path.GetTempPath(), "game-player");
        for (int i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--server") server = args[i + 1];
            if (args[i] == "--data") data = args[i + 1];
        }
        Console.OutputEncoding = Encoding.UTF8;
        Start(server, data);
        Console.WriteLine(Screen());
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            try { Command(line); }
            catch (Exception e) { Console.WriteLine("! " + e.Message); }
            Console.WriteLine(Screen());
        }
    }

    /// <summary>Points the game at the server, sets the data folder and loads the first scene.</summary>
    public static void Start(string server, string data)
    {
        Engine.Reset();
        Directory.CreateDirectory(data);
        Application.DataRoot = data;
        GlobalStaticParameter.GLOBAL_LOGINSERVERIP = server;
        GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_APIURL, server);
        Engine.LoadLevel(FirstScene);
        Settle(1);
    }

    /// <summary>
    /// Runs frames for the given seconds, then on until a second passes with no request pending
    /// (a frame waits for the network while a request is out).
    /// </summary>
    public static void Settle(float seconds)
    {
        float end = Time.time + seconds;
        int quiet = 0;
        while ((Time.time < end || quiet < 30) && Time.time < end + 120)
        {
            if (WWW.Pending > 0) { quiet = 0; System.Threading.Thread.Sleep(1); }
            else quiet++;
            Engine.Step();
        }
    }

    public static void Command(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 4, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0 || words[0] == "show") return;
        switch (words[0])
        {
            case "call": Call(Find(words[1]), words[2], words.Length > 3 ? words[3] : null); break;
            case "tap": Find(words[1]).SendMessage("OnClick", SendMessageOptions.DontRequireReceiver); break;
            case "type": Find(words[1]).GetComponent<UIInput>().value = line.Trim().Split(new[] { ' ' }, 3)[2]; break;
            case "draw": Draw(line.Trim().Split(' ').Skip(1)); break;
            case "wait": Settle(float.Parse(words[1])); return;
            case "record": Microphone.NextRecording = words.Length > 1 ? words[1] : null; return;
            default: throw new ArgumentException("unknown command " + words[0]);
        }
        Settle(1);
    }

    /// <summary>
    /// The active object of that path (or path end), else an inactive one; "[n]" at the end picks
    /// the n-th of objects that share the path, as show numbers them.
    /// </summary>
    public static GameObject Find(string path)
    {
        int index = 0;
        if (path.EndsWith("]"))
        {
            index = int.Parse(path.Substring(path.LastIndexOf('[') + 1).TrimEnd(']'));
            path = path.Substring(0, path.LastIndexOf('['));
        }
        List<GameObject> all = Engine.AllObjects().Where(g => Engine.PathOf(g) == path || Engine.PathOf(g).EndsWith("/" + path)).ToList();
        List<GameObject> active = all.Where(g => g.activeInHierarchy).ToList();
        GameObject found = index < active.Count ? active[index] : all.ElementAtOrDefault(index);
        if (found == null) throw new ArgumentException("no object " + path);
        return found;
    }

    // SendMessage, as the NGUI button wired to the method would; the argument takes the type of
    // the method's parameter.
    static void Call(GameObject target, string method, string arg)
    {
        object value = arg;
        foreach (MonoBehaviour b in target.GetComponents<MonoBehaviour>())
            for (Type t = b.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == method && m.GetParameters().Length == 1 && arg != null)
                        value = m.GetParameters()[0].ParameterType == typeof(GameObject) ? Find(arg)
                            : Convert.ChangeType(arg, m.GetParameters()[0].ParameterType);
        if (arg == null) target.SendMessage(method);
        else target.SendMessage(method, value);
    }

    // A finger stroke: press at the first point, move through the others a frame each, lift.
    static void Draw(IEnumerable<string> points)
    {
        bool first = true;
        foreach (string p in points)
        {
            string[] xy = p.Split(',');
            Input.mousePosition = new Vector3(float.Parse(xy[0]), float.Parse(xy[1]), 0);
            Input.MouseDown = first;
            Input.MouseHeld = true;
            first = false;
            Engine.Step();
        }
        Input.MouseDown = Input.MouseHeld = false;
        Engine.Step();
    }

    /// <summary>Each active object that holds a widget, by path, with what it shows.</summary>
    public static string Screen()
    {
        StringBuilder sb = new StringBuilder("== " + Application.loadedLevelName + " ==\n");
        Dictionary<string, int> seen = new Dictionary<string, int>();
        foreach (GameObject g in Engine.AllObjects().Where(g => g.activeInHierarchy))
        {
            string path = Engine.PathOf(g);
            seen[path] = seen.TryGetValue(path, out int n) ? n + 1 : 0;
            List<string> shown = new List<string>();
            foreach (Component c in g.GetComponents<Component>())
            {
                if (c is UILabel l) shown.Add("\"" + l.text + "\"");
                else if (c is UISprite s) shown.Add("sprite " + s.spriteName + (s.fillAmount < 1 ? " fill " + s.fillAmount : ""));
                else if (c is UITexture tx) shown.Add("texture " + (tx.mainTexture != null ? tx.mainTexture.name : "none"));
                else if (c is UIInput i) shown.Add("input \"" + i.value + "\"");
                else if (c is UIToggle t) shown.Add("toggle " + t.value);
                else if (c is UIProgressBar p) shown.Add("value " + p.value);
                else if (c is SpriteRenderer sr && sr.sprite != null) shown.Add("sprite2d " + sr.sprite.name);
                else if (c is UI2DSprite s2 && s2.sprite2D != null) shown.Add("sprite2d " + s2.sprite2D.name);
            }
            if (seen[path] > 0) path += "[" + seen[path] + "]";
            if (shown.Count > 0) sb.Append(path).Append(": ").Append(string.Join(", ", shown)).Append('\n');
        }
        return sb.ToString();
    }
}
