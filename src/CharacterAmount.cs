using UnityEngine;
/// <summary>
/// The student's characters by state, each a '|'-separated list of "id:count" entries.
/// </summary>
public class CharacterAmount
{
    private string learning;

    public string Learning
    {
        get { return learning; }
        set { learning = value; }
    }
    private string learned;

    public string Learned
    {
        get { return learned; }
        set { learned = value; }
    }
    private string reject;

    public string Reject
    {
        get { return reject; }
        set { reject = value; }
    }
}
