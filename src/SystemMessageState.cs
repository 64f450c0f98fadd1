using UnityEngine;
/// <summary>
/// The read state of a system message.
/// </summary>
public class SystemMessageState
{
    private string id;

    public string Id
    {
        get { return id; }
        set { id = value; }
    }
    private string isRead;

    public string IsRead
    {
        get { return isRead; }
        set { isRead = value; }
    }
}
