using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// The characters of one day: the study task and the situation task.
/// </summary>
public class DayContent
{
    private string dayId;

    public string DayId
    {
        get { return dayId; }
        set { dayId = value; }
    }
    private List<Character> todayTask;

    public List<Character> TodayTask
    {
        get { return todayTask; }
        set { todayTask = value; }
    }
    private List<Character> situationTask;

    public List<Character> SituationTask
    {
        get { return situationTask; }
        set { situationTask = value; }
    }
}
