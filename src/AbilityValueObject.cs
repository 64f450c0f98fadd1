using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// The statistics of the games that train one ability, scored out of 1000 by the share of right
/// answers.
/// </summary>
public class AbilityValueObject
{
    public enum AbilityValueType
    {
        观察力,
        对应能力,
        理解能力,
        分析能力,
        辨别能力,
        识字能力,
        记忆力
    }
    public AbilityValueType type;
    public List<AbilityStatistics> abilityStatisticsList;

    public float CalculateScores()
    {
        float answerCount = 0;
        float rightCount = 0;
        foreach (AbilityStatistics statistics in abilityStatisticsList)
        {
            answerCount += statistics.AnswerCount;
            rightCount += statistics.RightCount;
        }
        if (answerCount == 0)
        {
            return 0;
        }
        return rightCount / answerCount * 1000;
    }
}
