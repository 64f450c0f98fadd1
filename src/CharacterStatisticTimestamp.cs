/*
 * Serializable pair of a string Sid and an integer LastUpdateTime, shaped the same as
 * AbilityStatisticTimestamp.
 */
using UnityEngine;
[System.Serializable]
public class CharacterStatisticTimestamp {
    private string sid;

    public string Sid
    {
        get { return sid; }
        set { sid = value; }
    }
    private int lastUpdateTime;

    public int LastUpdateTime
    {
        get { return lastUpdateTime; }
        set { lastUpdateTime = value; }
    }
}
