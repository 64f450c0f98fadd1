using UnityEngine;

public class CodeTransform : MonoBehaviour
{

    public UILabel label;
    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        // Falls back to the UILabel on this object when none is assigned.
        if (label == null)
        {
            label = GetComponent<UILabel>();
        }
    }
    /// <summary>
    /// Both hooks do nothing here. Subclasses override them to write to label.
    /// </summary>
    public virtual void SetCode(string value)
    {

    }

    public virtual void SetBlank()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
