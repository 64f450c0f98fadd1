using UnityEngine;
/// <summary>
/// An achievement that a mission update has just earned.
/// </summary>
public class MissionRewards
{
    private string refId;

    public string RefId
    {
        get { return refId; }
        set { refId = value; }
    }
    private string type;

    public string Type
    {
        get { return type; }
        set { type = value; }
    }
}
