/*
 * Plain record of one system message. Every field, including the time and the flags, is kept as a
 * string and stored without checks.
 */
using UnityEngine;
/// <summary>
/// A system message; IsRead comes from SystemMessageState ("1" once read).
/// </summary>
public class SystemMessage
{
    private string id;

    public string Id
    {
        get { return id; }
        set { id = value; }
    }
    private string title;

    public string Title
    {
        get { return title; }
        set { title = value; }
    }
    private string content;

    public string Content
    {
        get { return content; }
        set { content = value; }
    }
    private string platform;

    public string Platform
    {
        get { return platform; }
        set { platform = value; }
    }
    /// <summary>
    /// Stored as text. Util.GetDateDisplay formats a Unix-seconds string as local time and returns
    /// any other text unchanged.
    /// </summary>
    private string createTime;

    public string CreateTime
    {
        get { return createTime; }
        set { createTime = value; }
    }
    private string isPop;

    public string IsPop
    {
        get { return isPop; }
        set { isPop = value; }
    }
    private string stand;

    public string Stand
    {
        get { return stand; }
        set { stand = value; }
    }
    private string isRead;

    public string IsRead
    {
        get { return isRead; }
        set { isRead = value; }
    }
}
