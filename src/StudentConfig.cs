using UnityEngine;
/// <summary>
/// A student's settings; StudyTime is the minutes of study before the rest reminder.
/// </summary>
public class StudentConfig
{
    private string sid;

    public string Sid
    {
        get { return sid; }
        set { sid = value; }
    }
    private string studyTime;

    public string StudyTime
    {
        get { return studyTime; }
        set { studyTime = value; }
    }
}
