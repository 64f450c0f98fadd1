using UnityEngine;
/// <summary>
/// The student's pinyin task: the day reached and when it was finished ("0" or null while it is not).
/// </summary>
public class PinyinStudyTask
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
    private string finishTime;

    public string FinishTime
    {
        get { return finishTime; }
        set { finishTime = value; }
    }
}
