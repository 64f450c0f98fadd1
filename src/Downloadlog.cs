/*
 * Holds one downloaded-resource record as plain get/set properties over private fields, with no
 * checks or conversion, so each value reads back exactly as it was stored.
 */
using UnityEngine;
/// <summary>
/// A downloaded resource: its type code, encrypted url and path, version, name and time.
/// </summary>
public class Downloadlog
{
    private string type;

    public string Type
    {
        get { return type; }
        set { type = value; }
    }
    private string url;

    public string Url
    {
        get { return url; }
        set { url = value; }
    }
    private string path;

    public string Path
    {
        get { return path; }
        set { path = value; }
    }
    /// <summary>
    /// Version and DownTime are ints, unlike the string fields, so a record that was never filled
    /// reads 0 for them and null for the rest.
    /// </summary>
    private int version;

    public int Version
    {
        get { return version; }
        set { version = value; }
    }
    private string name;

    public string Name
    {
        get { return name; }
        set { name = value; }
    }
    private int downTime;

    public int DownTime
    {
        get { return downTime; }
        set { downTime = value; }
    }
}
