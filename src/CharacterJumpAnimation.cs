/*
 * Plays a squash-and-jump on this object as a chain of NGUI tweens, each naming the next step in
 * callWhenFinished, and notifies finishCallTarget at the end. The step durations are 0.3, 0.2,
 * 0.2, 0.15 and 0.15 of animTime and sum to it, so the default 0.5 s runs 0.15, 0.1, 0.1, 0.075
 * and 0.075 s.
 */
using UnityEngine;

public class CharacterJumpAnimation : AnimationBase {

    public float animTime = 0.5f;

    public GameObject finishCallTarget;

    public string finishCallMethod;

    public void Reset()
    {
        if (GetComponent<TweenScale>() != null)
        {
            GetComponent<TweenScale>().enabled = false;
        }
        if (GetComponent<TweenPosition>() != null)
        {
            GetComponent<TweenPosition>().enabled = false;
        }
        this.transform.localScale = Vector3.one;
        // The jump rises 40 units above the local origin and lands back there, so the object is
        // expected to rest at its parent's origin.
        this.transform.localPosition = Vector3.zero;
    }

    public void PlayAnim()
    {
        Reset();
        TweenScale scale = TweenScale.Begin(this.gameObject, animTime*0.3f, new Vector3(1.5f, 0.6f, 1f));
        scale.callWhenFinished = "anim2";
        scale.eventReceiver = this.gameObject;
    }

    void anim2()
    {
        TweenScale.Begin(this.gameObject, animTime*0.2f, Vector3.one);
        // The scale restore runs alongside the rise and carries no callback; the position tween
        // continues the chain.
        TweenPosition move
 = TweenPosition.Begin(this.gameObject, animTime*0.2f, new Vector3(0f,40f,0f));
        move.callWhenFinished = "anim3";
        move.eventReceiver = this.gameObject;
    }

    void anim3()
    {
        TweenPosition move = TweenPosition.Begin(this.gameObject, animTime*0.2f, Vector3.zero);
        move.callWhenFinished = "anim4";
        move.eventReceiver = this.gameObject;
    }

    void anim4()
    {
        TweenScale scale = TweenScale.Begin(this.gameObject, animTime*0.15f, new Vector3(1.5f, 0.6f, 1f));
        scale.callWhenFinished = "anim5";
        scale.eventReceiver = this.gameObject;
    }

    void anim5()
    {
        TweenScale scale = TweenScale.Begin(this.gameObject, animTime*0.15f, Vector3.one);
        scale.callWhenFinished = "finish";
        scale.eventReceiver = this.gameObject;
    }

    void finish()
    {
        if (finishCallTarget != null && finishCallMethod != string.Empty)
        {
            finishCallTarget.SendMessage(finishCallMethod, SendMessageOptions.DontRequireReceiver);
        }
    }

    /// <summary>
    /// PlayBackAnim only returns the object to its resting scale and position.
    /// </summary>
    public void PlayBackAnim()
    {
        Reset();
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
