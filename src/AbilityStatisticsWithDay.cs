/*
 * Ability statistics record that repeats every AbilityStatistics field and adds a DayId, so one
 * instance holds the figures for a single day; it is plain data with getters and setters only.
 */
using UnityEngine;

public class AbilityStatisticsWithDay {
    private string sid;

    public string Sid
    {
        get { return sid; }
        set { sid = value; }
    }
    private string abilityType;

    public string AbilityType
    {
        get { return abilityType; }
        set { abilityType = value; }
    }
    private float gameTime;

    public float GameTime
    {
        get { return gameTime; }
        set { gameTime = value; }
    }
    private int answerCount;

    public int AnswerCount
    {
        get { return answerCount; }
        set { answerCount = value; }
    }
    private int rightCount;

    public int RightCount
    {
        get { return rightCount; }
        set { rightCount = value; }
    }
    private int gameCount;

    public int GameCount
    {
        get { return gameCount; }
        set { gameCount = value; }
    }
    private int createTime;

    public int CreateTime
    {
        get { return createTime; }
        set { createTime = value; }
    }
    /// <summary>
    /// DayId is an int here, while Day.Id and CharacterStatisticsWithDay.DayId are strings, so
    /// matching them needs a conversion.
    /// </summary>
    private int dayId;

    public int DayId
    {
        get { return dayId; }
        set { dayId = value; }
    }
}
