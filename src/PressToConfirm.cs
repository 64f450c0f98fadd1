using UnityEngine;
/// <summary>
/// The grown-up check of the phones: holding the button for holdTime seconds sends callConfirm to
/// target; letting go earlier confirms nothing, and Cancel sends callCancel.
/// </summary>
public class PressToConfirm : MonoBehaviour
{
    public GameObject target;
    public string callConfirm;
    public string callCancel;
    public float holdTime = 3f;

    void OnPress(bool pressed)
    {
        if (pressed)
        {
            Invoke("Confirm", holdTime);
        }
        else
        {
            CancelInvoke("Confirm");
        }
    }

    void Confirm()
    {
        Send(callConfirm);
    }

    public void Cancel()
    {
        Send(callCancel);
    }

    void Send(string method)
    {
        if (target != null && !string.IsNullOrEmpty(method))
        {
            target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
        }
        Destroy(gameObject);
    }
}
