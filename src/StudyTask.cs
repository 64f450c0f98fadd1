using UnityEngine;
/// <summary>
/// The student's study task: the day being studied, its characters ('|'-separated) and state ("0" not finished).
/// </summary>
public class StudyTask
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
    private string todayTask;

    public string TodayTask
    {
        get { return todayTask; }
        set { todayTask = value; }
    }
    private string studyState;

    public string StudyState
    {
        get { return studyState; }
        set { studyState = value; }
    }
}
