using UnityEngine;
/// <summary>
/// A student's day stars as the server sends them: "dayId:stars" entries split by ';'.
/// </summary>
public class DayStarsRemote
{
    private string _sid;

    public string sid
    {
        get { return _sid; }
        set { _sid = value; }
    }
    private string _dayStars;

    public string dayStars
    {
        get { return _dayStars; }
        set { _dayStars = value; }
    }
}
