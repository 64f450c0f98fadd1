/*
 * Carries one feedback text and a contact string; both are stored as given, null included.
 */
using UnityEngine;
/// <summary>
/// A student's feedback.
/// </summary>
public class FeedBack
{
    private string content;

    public string Content
    {
        get { return content; }
        set { content = value; }
    }
    private string contact;

    public string Contact
    {
        get { return contact; }
        set { contact = value; }
    }
}
