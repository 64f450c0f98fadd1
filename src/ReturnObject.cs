using UnityEngine;
/// <summary>
/// A server reply: Result, the payload in Info and the ServerMessage whose Code "1" means success.
/// </summary>
public class ReturnObject<T>
{
    private string result;

    public string Result
    {
        get { return result; }
        set { result = value; }
    }
    private T info;

    public T Info
    {
        get { return info; }
        set { info = value; }
    }
    private ServerMessage message;

    public ServerMessage Message
    {
        get { return message; }
        set { message = value; }
    }
}
