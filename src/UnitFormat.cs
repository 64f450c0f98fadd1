using UnityEngine;
/// <summary>
/// A label that shows a price with its unit; an empty value shows nothing.
/// </summary>
public class UnitFormat : MonoBehaviour
{
    public UILabel label;
    public string format = "{0}元";
    private string value = string.Empty;

    public string labelValue
    {
        get { return value; }
        set
        {
            this.value = value;
            label.text = string.IsNullOrEmpty(value) ? string.Empty : string.Format(format, value);
        }
    }
}
