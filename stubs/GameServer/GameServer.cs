// Stand-in for the game's server: a console program on 127.0.0.1 that speaks DataRequestAPIImp's
// protocol (a POST to /<version path>/?m=Index&a=<action> with DES-encrypted field names and
// values, answered by the DES-encrypted JSON of ReturnObject). Its content is data.json beside it;
// what the client saves changes its state in memory. It serves the bundle files under bundles/.
// No student is VIP and an order stays unpaid, unless a test calls MakeVip itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public partial class GameServer
{
    // The client's key and iv.
    const string Key = GlobalStaticParameter.GLOBAL_KEY, Iv = GlobalStaticParameter.GLOBAL_IV;
    readonly HttpListener listener = new HttpListener();
    readonly object gate = new object();
    readonly string folder;
    public readonly int Port;
    public readonly string Address;
    public readonly JObject Data;

    public GameServer(int port, string dataFile)
    {
        Port = port;
        Address = "127.0.0.1:" + port;
        folder = Path.GetDirectoryName(Path.GetFullPath(dataFile));
        Data = JObject.Parse(File.ReadAllText(dataFile).Replace("{server}", "http://" + Address));
        Prepare();
        listener.Prefixes.Add("http://" + Address + "/");
    }

    public static GameServer Start(int port)
    {
        GameServer server = new GameServer(port, Path.Combine(AppContext.BaseDirectory, "data.json"));
        server.listener.Start();
        new Thread(server.Loop) { IsBackground = true }.Start();
        return server;
    }

    public void Stop() { listener.Close(); }

    public static void Main(string[] args)
    {
        int port = 8080;
        for (int i = 0; i < args.Length - 1; i++)
            if (args[i] == "--port") port = int.Parse(args[i + 1]);
        Start(port);
        Console.WriteLine("game server stand-in on 127.0.0.1:" + port);
        Thread.Sleep(Timeout.Infinite);
    }

    void Loop()
    {
        while (listener.IsListening)
        {
            HttpListenerContext context;
            try { context = listener.GetContext(); }
            catch (Exception) { return; }
            ThreadPool.QueueUserWorkItem(_ => Serve(context));
        }
    }

    void Serve(HttpListenerContext context)
    {
        HttpListenerResponse response = context.Response;
        try
        {
            string path = context.Request.Url.AbsolutePath;
            byte[] body;
            if (path.StartsWith("/bundles/")) body = Bundle(path);
            else if (path.StartsWith("/records/")) lock (gate) body = Convert.FromBase64String((string)Data.SelectToken("records" + RecordKey(path)) ?? "");
            else
            {
                Dictionary<string, string> form = ReadForm(context.Request, out byte[] file);
                string reply;
                lock (gate) reply = JsonConvert.SerializeObject(Handle(context.Request.QueryString["a"] ?? "", form, file));
                body = Encoding.UTF8.GetBytes(Util.encryptDES(Key, Iv, reply));
            }
            if (body == null) response.StatusCode = 404;
            else response.OutputStream.Write(body, 0, body.Length);
        }
        catch (Exception e)
        {
            Console.Error.WriteLine(e);
            response.StatusCode = 500;
        }
        response.Close();
    }

    static string RecordKey(string recordPath)
    {
        string[] parts = recordPath.Split('/');
        return "['" + parts[2] + "']['" + Path.GetFileNameWithoutExtension(parts[3]) + "']";
    }

    // The data list whose item a bundle of the template shows: the one whose Id ends its name.
    static readonly Dictionary<string, string> ItemLists = new Dictionary<string, string> { ["situation"] = "characters", ["poem"] = "poems", ["read"] = "reads" };

    // /bundles/<template>/<name>.unity3d is the prefab description bundles/<template>.json, each
    // "{{Field}}" in it filled with that field of the bundle's data item.
    byte[] Bundle(string path)
    {
        string[] parts = path.Split('/');
        string file = Path.Combine(folder, "bundles", parts[2] + ".json");
        if (!File.Exists(file)) return null;
        string text = File.ReadAllText(file);
        if (ItemLists.TryGetValue(parts[2], out string list))
        {
            JObject item;
            lock (gate) item = Find(list, Regex.Match(parts[3], @"(\d+)\.unity3d$").Groups[1].Value);
            if (item == null) return null;
            text = Regex.Replace(text, @"\{\{(.+?)\}\}", m => JsonConvert.ToString((string)item.SelectToken(m.Groups[1].Value)).Trim('"'));
        }
        return Encoding.UTF8.GetBytes(text);
    }

    // The form's names and values, decrypted with the client's key; a binary part goes to file.
    static Dictionary<string, string> ReadForm(HttpListenerRequest request, out byte[] file)
    {
        file = null;
        MemoryStream buffer = new MemoryStream();
        request.InputStream.CopyTo(buffer);
        byte[] bytes = buffer.ToArray();
        Dictionary<string, string> form = new Dictionary<string, string>();
        string type = request.ContentType ?? "";
        if (type.StartsWith("multipart/form-data"))
        {
            byte[] boundary = Encoding.ASCII.GetBytes("--" + type.Substring(type.IndexOf("boundary=") + 9).Trim('"'));
            List<int> marks = new List<int>();
            for (int i = 0; i + boundary.Length <= bytes.Length; i++)
                if (bytes.Skip(i).Take(boundary.Length).SequenceEqual(boundary)) marks.Add(i);
            for (int m = 0; m + 1 < marks.Count; m++)
            {
                int start = marks[m] + boundary.Length + 2, end = marks[m + 1] - 2;
                string part = Encoding.UTF8.GetString(bytes, start, end - start);
                int split = part.IndexOf("\r\n\r\n");
                string headers = part.Substring(0, split);
                string name = headers.Split(new[] { "name=" }, StringSplitOptions.None)[1].Split(';', '\r')[0].Trim('"');
                int headerBytes = Encoding.UTF8.GetByteCount(part.Substring(0, split + 4));
                if (headers.Contains("filename=")) file = bytes.Skip(start + headerBytes).Take(end - start - headerBytes).ToArray();
                else form[Util.decryptDES(Key, Iv, name)] = Util.decryptDES(Key, Iv, part.Substring(split + 4));
            }
        }
        else
            foreach (string pair in Encoding.UTF8.GetString(bytes).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = pair.Split('=');
                form[Util.decryptDES(Key, Iv, UnityEngine.WWW.UnEscapeURL(kv[0]))] = Util.decryptDES(Key, Iv, UnityEngine.WWW.UnEscapeURL(kv.Length > 1 ? kv[1] : ""));
            }
        return form;
    }

    static object Ok(object info) { return new { Result = "1", Info = info, Message = new { Code = "1", Message = "" } }; }
    static object Refuse(string message) { return new { Result = "0", Info = (object)null, Message = new { Code = "0", Message = message } }; }
}
