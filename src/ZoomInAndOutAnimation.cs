/*
 * Scales an object from 1 to the target scale (1.1 by default) over animTime along animationCurve,
 * then tells another object it has finished. PlayAnim registers finish by name as the tween's
 * callback, and finish passes finishCallMethod to finishCallTarget via SendMessage.
 */
using UnityEngine;

public class ZoomInAndOutAnimation : AnimationBase
{
    public GameObject finishCallTarget;
    public string finishCallMethod;

    public float animTime = 0.5f;
    public Vector3 to = new Vector3(1.1f, 1.1f, 1.1f);

    public AnimationCurve animationCurve;



    void OnEnable()
    {


    }

    void Start()
    {
    }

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
        TweenScale ts = TweenScale.Begin(this.gameObject, animTime, to);
        ts.animationCurve = animationCurve;
        ts.callWhenFinished = "finish";
        ts.eventReceiver = this.gameObject;


    }
    void finish()
    {
        if (finishCallTarget != null && finishCallMethod != string.Empty)
        {
            // With DontRequireReceiver, a missing method on the target is ignored instead of being
            // logged as an error.
            finishCallTarget.SendMessage(finishCallMethod, SendMessageOptions.DontRequireReceiver);

        }

    }



    // Update is called once per frame
    void Update()
    {



    }
}
