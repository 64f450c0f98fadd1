using UnityEngine;
/// <summary>
/// A button that opens Url (the new version's download page); an empty Url opens nothing.
/// </summary>
public class OpenUrl : MonoBehaviour
{
    private string url = string.Empty;

    public string Url
    {
        get { return url; }
        set { url = value; }
    }

    void OnClick()
    {
        if (!string.IsNullOrEmpty(url))
        {
            Application.OpenURL(url);
        }
    }
}
