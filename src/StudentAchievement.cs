using UnityEngine;
/// <summary>
/// An achievement a student has earned.
/// </summary>
public class StudentAchievement
{
    private string sid;

    public string Sid
    {
        get { return sid; }
        set { sid = value; }
    }
    private string aid;

    public string Aid
    {
        get { return aid; }
        set { aid = value; }
    }
}
