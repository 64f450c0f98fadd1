/*
 * Plain record of statistics for one Sid and Id pair: study, answer and right counts, a score and
 * an answer time; CharacterStatisticsWithDay repeats these fields and adds a day and a creation
 * time.
 */
using UnityEngine;

public class CharacterStatistics {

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
    /// <summary>
    /// A float, while every other counter here is an int.
    /// </summary>
    private float answerTime;

    public float AnswerTime
    {
        get { return answerTime; }
        set { answerTime = value; }
    }
}
