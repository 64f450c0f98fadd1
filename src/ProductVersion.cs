/*
 * Holds one version record as plain strings with no logic.
 */
using UnityEngine;
/// <summary>
/// A released version of the product for one platform, with its changes and download url.
/// </summary>
public class ProductVersion
{
    private string id;

    public string Id
    {
        get { return id; }
        set { id = value; }
    }
    /// <summary>
    /// Pid is kept beside Id; this class does not resolve it.
    /// </summary>
    private string pid;

    public string Pid
    {
        get { return pid; }
        set { pid = value; }
    }
    /// <summary>
    /// Version is text, so comparing two versions needs parsing: as strings "1.10" sorts before
    /// "1.9".
    /// </summary>
    private string version;

    public string Version
    {
        get { return version; }
        set { version = value; }
    }
    private string changed;

    public string Changed
    {
        get { return changed; }
        set { changed = value; }
    }
    /// <summary>
    /// Platform is a free string; nothing here limits it to known values.
    /// </summary>
    private string platform;

    public string Platform
    {
        get { return platform; }
        set { platform = value; }
    }
    private string url;

    public string Url
    {
        get { return url; }
        set { url = value; }
    }
    private string createTime;

    public string CreateTime
    {
        get { return createTime; }
        set { createTime = value; }
    }
}
