/*
 * Plain data holder for one game: an id, a type string, one bundle url per platform plus a raw
 * url, with no logic of its own.
 */
using UnityEngine;
/// <summary>
/// A day game: its type code (as MiniGameMainContral reads it) and bundle urls.
/// </summary>
public class MiniGame
{
    private string id;

    public string Id
    {
        get { return id; }
        set { id = value; }
    }
    private string type;

    public string Type
    {
        get { return type; }
        set { type = value; }
    }
    private string pcUrl;

    public string PcUrl
    {
        get { return pcUrl; }
        set { pcUrl = value; }
    }
    private string androidUrl;

    public string AndroidUrl
    {
        get { return androidUrl; }
        set { androidUrl = value; }
    }
    private string iosUrl;

    public string IosUrl
    {
        get { return iosUrl; }
        set { iosUrl = value; }
    }
    private string rawUrl;

    public string RawUrl
    {
        get { return rawUrl; }
        set { rawUrl = value; }
    }
    /// <summary>
    /// Version is the only int field; every other value, including Type, is kept as text.
    /// </summary>
    private int version;

    public int Version
    {
        get { return version; }
        set { version = value; }
    }
}
