/*
 * Serializable achievement row with a string Id marked as the SimpleSQL primary key, plus a name,
 * two description strings and two status strings.
 */
using UnityEngine;
using SimpleSQL;
[System.Serializable]public class Achievement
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
    private string conditionDes;

    public string ConditionDes
    {
        get { return conditionDes; }
        set { conditionDes = value; }
    }
    private string gifDes;

    public string GifDes
    {
        get { return gifDes; }
        set { gifDes = value; }
    }
    /// <summary>
    /// IsEffect and HasReceive are strings, not bools, so tests on them compare text, and nothing
    /// here limits which values they take.
    /// </summary>
    private string isEffect;

    public string IsEffect
    {
        get { return isEffect; }
        set { isEffect = value; }
    }
    private string hasReceive;

    public string HasReceive
    {
        get { return hasReceive; }
        set { hasReceive = value; }
    }
}
