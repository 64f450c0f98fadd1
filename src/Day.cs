/*
 * Serializable day row whose Id is the SimpleSQL primary key; only IsCharge carries a
 * MaxLength(200) limit.
 */
using UnityEngine;
using SimpleSQL;
[System.Serializable]
public class Day
{
    private string id;

    [PrimaryKey]
    public string Id
    {
        get { return id; }
        set { id = value; }
    }
    private string name;

    public string Name
    {
        get { return name; }
        set { name = value; }
    }
    /// <summary>
    /// Sort is a string, so text ordering puts "10" before "9".
    /// </summary>
    private string sort;

    public string Sort
    {
        get { return sort; }
        set { sort = value; }
    }
    private string isCharge;
    [MaxLength(200)]
    public string IsCharge
    {
        get { return isCharge; }
        set { isCharge = value; }
    }
}
