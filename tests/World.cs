// Test helper: a fresh engine world with its own data folder under the temp directory.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class World
{
    public static string Fresh()
    {
        Engine.Reset();
        string dir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        Application.DataRoot = dir;
        Debug.Errors.Clear();
        return dir;
    }

    /// <summary>Stops the server; the test fails if the code it drove logged an error or exception.</summary>
    public static void Done(GameServer server)
    {
        server.Stop();
        Assert.True(Debug.Errors.Count == 0, Debug.Errors.Count + " logged, the first: " + Debug.Errors.FirstOrDefault());
    }

    /// <summary>Starts the server stand-in on a free port and points the client at it.</summary>
    public static GameServer Server()
    {
        System.Net.Sockets.TcpListener probe = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        probe.Start();
        int port = ((System.Net.IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        GameServer server = GameServer.Start(port);
        GlobalStaticParameter.GLOBAL_LOGINSERVERIP = server.Address;
        GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_APIURL, server.Address);
        return server;
    }

    /// <summary>Starts the player in a fresh world against a new server and logs the student in.</summary>
    public static GameServer Play(string sid, string password)
    {
        string dir = Fresh();
        GameServer server = Server();
        Player.Start(server.Address, dir);
        LogIn(sid, password);
        return server;
    }

    public static void LogIn(string sid, string password)
    {
        Player.Command("type LoginWindow(Clone)/sidInput " + sid);
        Player.Command("type LoginWindow(Clone)/passwordInput " + password);
        Player.Command("call LoginWindow(Clone) Login");
    }

    public static StudentInfoManager Students()
    {
        return GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
    }

    public static T Field<T>(object o, string name)
    {
        for (Type t = o.GetType(); t != null; t = t.BaseType)
        {
            System.Reflection.FieldInfo f = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.DeclaredOnly);
            if (f != null) return (T)f.GetValue(o);
        }
        throw new ArgumentException(name);
    }

    /// <summary>Runs frames until the receiver has an answer.</summary>
    public static System.Collections.Hashtable Await(Receiver receiver)
    {
        receiver.answer = null;
        Assert.True(Engine.RunUntil(() => receiver.answer != null, 30), "no answer");
        return receiver.answer;
    }

    public static GameObject Spawn(string prefab)
    {
        return (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefab));
    }
}

/// <summary>Takes the callback that the client's requests send.</summary>
public class Receiver : MonoBehaviour
{
    public System.Collections.Hashtable answer;
    void Receive(System.Collections.Hashtable ret) { answer = ret; }
}
