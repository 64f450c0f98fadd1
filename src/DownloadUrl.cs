using UnityEngine;
/// <summary>
/// Where a resource is downloaded: url, raw url, version, the id it belongs to and its source type.
/// </summary>
public class DownloadUrl
{
    private string url;

    public string Url
    {
        get { return url; }
        set { url = value; }
    }
    private string rawUrl;

    public string RawUrl
    {
        get { return rawUrl; }
        set { rawUrl = value; }
    }
    private int version;

    public int Version
    {
        get { return version; }
        set { version = value; }
    }
    private string refId;

    public string RefId
    {
        get { return refId; }
        set { refId = value; }
    }
    private string sourceType;

    public string SourceType
    {
        get { return sourceType; }
        set { sourceType = value; }
    }
}
