/*
 * Tints the UILabel on this object from mColor to change over animTime. Reset disables any running
 * colour tween and sets mColor directly, so each play starts from that colour.
 */
using UnityEngine;

public class ColorChangeAnimation : AnimationBase {
    public float animTime = 0.5f;

    public GameObject finishCallTarget;

    public string finishCallMethod;

    public Color mColor = Color.black;

    public Color change = Color.red;

    public void Reset()
    {
        if (GetComponent<TweenColor>() != null)
        {
            GetComponent<TweenColor>().enabled = false;
        }
        
        // A UILabel is required on this same object.
        this.GetComponent<UILabel>().color = mColor;
    }

    public void PlayAnim()
    {
        Reset();
        TweenColor.Begin(this.gameObject, animTime, change);
    }

	// Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
