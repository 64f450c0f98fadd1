using UnityEngine;
/// <summary>
/// Code and text of a server reply; Code "1" is success, any other code a refusal shown with Message.
/// </summary>
public class ServerMessage
{
    private string code;

    public string Code
    {
        get { return code; }
        set { code = value; }
    }
    private string message;

    public string Message
    {
        get { return message; }
        set { message = value; }
    }
}
