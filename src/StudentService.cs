using UnityEngine;
/// <summary>
/// A service a student has bought; IsEffect "1" while it is in force.
/// </summary>
public class StudentService
{
    private string sid;

    public string Sid
    {
        get { return sid; }
        set { sid = value; }
    }
    private string productId;

    public string ProductId
    {
        get { return productId; }
        set { productId = value; }
    }
    private string serviceId;

    public string ServiceId
    {
        get { return serviceId; }
        set { serviceId = value; }
    }
    private string isEffect;

    public string IsEffect
    {
        get { return isEffect; }
        set { isEffect = value; }
    }
}
