/*
 * Per-day form of CharacterStatistics, with the same seven fields plus a DayId and a CreateTime;
 * it holds data only.
 */
using UnityEngine;

public class CharacterStatisticsWithDay {
    private string sid;

    public string Sid
    {
        get { return sid; }
        set { sid = value; }
    }
    private string id;

    public string Id
    {
        get { return id; }
        set { id = value; }
    }
    private int studyCount;

    public int StudyCount
    {
        get { return studyCount; }
        set { studyCount = value; }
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
    private int score;

    public int Score
    {
        get { return score; }
        set { score = value; }
    }
    private float answerTime;

    public float AnswerTime
    {
        get { return answerTime; }
        set { answerTime = value; }
    }
    /// <summary>
    /// A string, matching Day.Id, whereas AbilityStatisticsWithDay.DayId is an int; code that joins
    /// the two kinds of day records needs a conversion.
    /// </summary>
    private string dayId;

    public string DayId
    {
        get { return dayId; }
        set { dayId = value; }
    }
    /// <summary>
    /// An integer, like CreateTime in the ability records; CharacterStatistics itself has no such
    /// field.
    /// </summary>
    private int createTime;

    public int CreateTime
    {
        get { return createTime; }
        set { createTime = value; }
    }
}
