/*
 * Keeps two static string-keyed tables, one for any value and one for GameObjects, which every
 * caller shares while the process runs; setting an existing key replaces its entry.
 */
using UnityEngine;
using System.Collections;
/// <summary>
/// Values and shared service objects that live across scenes, by key.
/// </summary>
public class GlobalParameterDict
{
    private static Hashtable values = new Hashtable();
    private static Hashtable gameObjects = new Hashtable();

    public static object getValue(string key)
    {
        return values[key];
    }

    public static void setValue(string key, object value)
    {
        values[key] = value;
    }

    public static GameObject getGameObjectValue(string key)
    {
        // A missing key, or an entry that is not a GameObject, yields null through the as cast.
        return gameObjects[key] as GameObject;
    }

    public static void setGameObjectValue(string key, GameObject value)
    {
        gameObjects[key] = value;
    }
}
