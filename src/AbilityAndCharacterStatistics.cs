/*
 * Holds the per-day ability statistics and per-day character statistics side by side with one
 * integer time value; it is plain data with no logic.
 */
using UnityEngine;
using System.Collections.Generic;

public class AbilityAndCharacterStatistics {
    /// <summary>
    /// Null until assigned, as is the character list; nothing here creates either list.
    /// </summary>
    private List<AbilityStatisticsWithDay> abilityStatisticsWithDayList;

    public List<AbilityStatisticsWithDay> AbilityStatisticsWithDayList
    {
        get { return abilityStatisticsWithDayList; }
        set { abilityStatisticsWithDayList = value; }
    }

    private List<CharacterStatisticsWithDay> characterStatisticsWithDayList;

    public List<CharacterStatisticsWithDay> CharacterStatisticsWithDayList
    {
        get { return characterStatisticsWithDayList; }
        set { characterStatisticsWithDayList = value; }
    }
    private int nowTime;
    public int NowTime
    {
        get { return nowTime; }
        set { nowTime = value; }
    }
}
