using UnityEngine;
/// <summary>
/// A student's ability statistics as the server sends them: "type:time,answer,right,count" entries split by '|'.
/// </summary>
public class AbilityStatisticsRemote
{
    private string sid;

    public string Sid
    {
        get { return sid; }
        set { sid = value; }
    }
    private string statistics;

    public string Statistics
    {
        get { return statistics; }
        set { statistics = value; }
    }
}
