using UnityEngine;
/// <summary>
/// When a cached table last changed; the local copy is refreshed when the server's is newer.
/// </summary>
public class TableTimestamp
{
    private string tableName;

    public string TableName
    {
        get { return tableName; }
        set { tableName = value; }
    }
    private int timestamp;

    public int Timestamp
    {
        get { return timestamp; }
        set { timestamp = value; }
    }
}
