/*
 * Plain record of one set of ability statistics keyed by Sid and AbilityType, with answer, right
 * and game counts, a game time and a creation time; it matches AbilityStatisticsWithDay field for
 * field except that it has no DayId.
 */
using UnityEngine;

public class AbilityStatistics
{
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
    /// <summary>
    /// Nothing here ties RightCount to AnswerCount; any pair of ints is stored as given.
    /// </summary>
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
}
