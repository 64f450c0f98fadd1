/*
 * Shrinks an object from scale 1 to zero over animTime, then calls finishCallMethod on
 * finishCallTarget through SendMessage once the tween ends.
 */
using UnityEngine;

public class ZoomInAnimation :AnimationBase
{
    public GameObject finishCallTarget;
    public string finishCallMethod;

    public float animTime = 0.5f;

    

    public void Reset()
    {
        if (GetComponent<TweenScale>() != null)
        {
            GetComponent<TweenScale>().enabled = false;
        }
        this.transform.localScale = Vector3.one;
    }
    public void PlayAnim()
    {
        Reset();
        TweenScale ts= TweenScale.Begin(this.gameObject, animTime, Vector3.zero);
        // The callback is found by name on this gameObject, so renaming finish breaks the notice
        // with no compiler error.
        ts.callWhenFinished = "finish";
        ts.eventReceiver = this.gameObject;


    }
    void finish()
    {
        if (finishCallTarget != null && finishCallMethod != string.Empty)
        {
            finishCallTarget.SendMessage(finishCallMethod, SendMessageOptions.DontRequireReceiver);

        }

    }
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
