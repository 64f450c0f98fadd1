/*
 * Serializable row keyed by a SimpleSQL primary key Id, with a string Bid, a Source capped at 200
 * by MaxLength, and an int Sort.
 */
using UnityEngine;
using SimpleSQL;
[System.Serializable]
public class DictCharacter {
    private string id;
    [PrimaryKey]
    public string Id
    {
        get { return id; }
        set { id = value; }
    }
    private string bid;

    public string Bid
    {
        get { return bid; }
        set { bid = value; }
    }
    private string source;
    [MaxLength(200)]
    public string Source
    {
        get { return source; }
        set { source = value; }
    }
    /// <summary>
    /// Unlike Day.Sort this is an int, so it orders numerically.
    /// </summary>
    private int sort;

    public int Sort
    {
        get { return sort; }
        set { sort = value; }
    }
}
