/*
 * Brings this object into view by shrinking and fading it. PlayAnim starts it at 1.5 scale and
 * zero alpha, tweens both to normal over animTime, then messages finishCallTarget. PlayBackAnim
 * grows the object back to 1.5 and reports through the same callback.
 */
using UnityEngine;

public class FadeInAnimation : AnimationBase {

    public float animTime = 0.5f;

    public GameObject finishCallTarget;

    public string finishCallMethod;

    public void Reset()
    {
        if (GetComponent<TweenScale>() != null)
        {
            GetComponent<TweenScale>().enabled = false;
        }
        if (GetComponent<TweenAlpha>() != null)
        {
            GetComponent<TweenAlpha>().enabled = false;
        }
        // A zero-duration alpha tween sets alpha to 1 at once.
        TweenAlpha.Begin(this.gameObject, 0f, 1f);
        this.transform.localScale = Vector3.one;
    }

    public void PlayAnim()
    {
        Reset();
        this.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
        TweenScale scale = TweenScale.Begin(this.gameObject, animTime, Vector3.one);
        // Both calls reuse one TweenAlpha component: the first snaps alpha to 0, so the second
        // fades from 0 to 1.
        TweenAlpha.Begin(this.gameObject, 0f, 0f);
        TweenAlpha.Begin(this.gameObject, animTime, 1f);
        scale.callWhenFinished = "finish";
        scale.eventReceiver = this.gameObject;
    }

    private void finish()
    {
        if (finishCallTarget != null && finishCallMethod != string.Empty)
        {
            finishCallTarget.SendMessage(finishCallMethod, SendMessageOptions.DontRequireReceiver);
        }
    }

    public void PlayBackAnim()
    {
        TweenScale scale = TweenScale.Begin(this.gameObject, animTime, new Vector3(1.5f, 1.5f, 1.5f));
        // Alpha is cut to zero at once rather than faded, while the scale still grows over
        // animTime.
        TweenAlpha.Begin(this.gameObject, 0f, 0f);
        scale.callWhenFinished = "finish";
        scale.eventReceiver = this.gameObject;
    }

    void OnEnable()
    {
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
