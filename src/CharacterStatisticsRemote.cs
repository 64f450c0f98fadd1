using UnityEngine;
/// <summary>
/// A student's character statistics as the server sends them: "cid:study,answer,right,score" entries split by '|'.
/// </summary>
public class CharacterStatisticsRemote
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
