using UnityEngine;
/// <summary>
/// Shows a short message (or an error in red) on its label for the given seconds.
/// </summary>
public class MessageCenter : MonoBehaviour
{
    public UILabel messageLabel;

    void Start()
    {
        messageLabel.gameObject.SetActive(false);
    }

    public void ShowMessage(float time, string msg)
    {
        Show(time, msg, Color.white);
    }

    public void ShowMessageError(float time, string msg)
    {
        Show(time, msg, Color.red);
    }

    private void Show(float time, string msg, Color color)
    {
        messageLabel.text = msg;
        messageLabel.color = color;
        messageLabel.gameObject.SetActive(true);
        CancelInvoke("HideMessage");
        Invoke("HideMessage", time);
    }

    void HideMessage()
    {
        messageLabel.gameObject.SetActive(false);
    }
}
