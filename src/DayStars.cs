using UnityEngine;
/// <summary>
/// The stars a student earned on one day.
/// </summary>
public class DayStars
{
    private string sid;

    public string Sid
    {
        get { return sid; }
        set { sid = value; }
    }
    private string dayId;

    public string DayId
    {
        get { return dayId; }
        set { dayId = value; }
    }
    private int starCount;

    public int StarCount
    {
        get { return starCount; }
        set { starCount = value; }
    }
}
