/*
 * Pops an object from zero to full size with a wobble, then notifies finishCallTarget. Each step's
 * tween names the next method as its finish callback on this gameObject, so the chain runs
 * PlayAnim, anim2, anim3, anim4 and finish in that order, and renaming any of them breaks the
 * chain without a compiler error.
 */
using UnityEngine;

public class ZoomOutAndJellyAnimation : AnimationBase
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
        this.transform.localScale = Vector3.zero;
        // Step times are fractions of animTime: with 0.5 they are about 0.167, 0.063, 0.05 and
        // 0.042 seconds, so the whole wobble ends after about 0.32 seconds, not after animTime.
        TweenScale ts = TweenScale.Begin(this.gameObject, animTime/3, new Vector3(1.1f,1.1f,1.1f));
        ts.callWhenFinished = "anim2";
        ts.eventReceiver = this.gameObject;

    }
    void anim2()
    {
        TweenScale ts = TweenScale.Begin(this.gameObject, animTime/8, new Vector3(0.9f,0.9f,0.9f));
        ts.callWhenFinished = "anim3";
        ts.eventReceiver = this.gameObject;
    }
    void anim3()
    {
        TweenScale ts = TweenScale.Begin(this.gameObject, animTime/10, new Vector3(1.05f,1.05f,1.05f));
        ts.callWhenFinished = "anim4";
        ts.eventReceiver = this.gameObject;
    }
    void anim4()
    {
        TweenScale ts = TweenScale.Begin(this.gameObject, animTime/12,  Vector3.one);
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


    void Start()
    {

    }
    // Update is called once per frame
    void Update()
    {

    }
}
