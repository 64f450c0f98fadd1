/*
 * SimpleSQL row type for one saved handwriting. Id is the table's primary key, the strokes are
 * held as raw bytes, and the creation time is an int.
 */
using UnityEngine;
using SimpleSQL;
/// <summary>
/// A saved handwriting: the strokes (Data) and the picture path of a student's character.
/// </summary>
public class WriteData
{
    private int id;

    /// <summary>
    /// SimpleSQL's PrimaryKey makes Id the row key, so two rows with the same Id cannot both be
    /// stored.
    /// </summary>
    [PrimaryKey]
    public int Id
    {
        get { return id; }
        set { id = value; }
    }
    private string sid;

    public string Sid
    {
        get { return sid; }
        set { sid = value; }
    }
    private string cid;

    public string Cid
    {
        get { return cid; }
        set { cid = value; }
    }
    private string text;

    public string Text
    {
        get { return text; }
        set { text = value; }
    }
    private string path;

    public string Path
    {
        get { return path; }
        set { path = value; }
    }
    private byte[] data;

    public byte[] Data
    {
        get { return data; }
        set { data = value; }
    }
    private int createTime;

    public int CreateTime
    {
        get { return createTime; }
        set { createTime = value; }
    }
}
