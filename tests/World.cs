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

    public static GameObject Spawn(string prefab)
    {
        return (GameObject)UnityEngine.Object.Instantiate(Resources.Load(prefab));
    }
}
