// Test helper: a fresh engine world with its own data folder under the temp directory.
using System;
using System.IO;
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
        PlayerPrefs.Reload();
        return dir;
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
