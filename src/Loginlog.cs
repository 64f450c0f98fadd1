using UnityEngine;
/// <summary>
/// A login kept on the device; Password is stored DES-encrypted.
/// </summary>
public class Loginlog
{
    private string sid;

    public string Sid
    {
        get { return sid; }
        set { sid = value; }
    }
    private string password;

    public string Password
    {
        get { return password; }
        set { password = value; }
    }
    private int loginTime;

    public int LoginTime
    {
        get { return loginTime; }
        set { loginTime = value; }
    }
}
