using UnityEngine;
/// <summary>
/// A student account; Sid and Password log in.
/// </summary>
[System.Serializable]
public class Student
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
    private string name;

    public string Name
    {
        get { return name; }
        set { name = value; }
    }
}
