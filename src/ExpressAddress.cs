/*
 * Holds a delivery address as four unchecked strings. GoodDetailContral fills the form from the
 * default address reply and, on Buy, builds a new one from that form, setting Contact, Phone and
 * Address but not Sid.
 */
using UnityEngine;
/// <summary>
/// Where a student's goods are sent.
/// </summary>
public class ExpressAddress
{
    private string sid;

    public string Sid
    {
        get { return sid; }
        set { sid = value; }
    }
    private string contact;

    public string Contact
    {
        get { return contact; }
        set { contact = value; }
    }
    private string phone;

    public string Phone
    {
        get { return phone; }
        set { phone = value; }
    }
    private string address;

    public string Address
    {
        get { return address; }
        set { address = value; }
    }
}
