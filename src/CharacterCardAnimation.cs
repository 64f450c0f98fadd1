/*
 * Plays a timed card sequence. The child sprite and label stretch in and settle, then after three
 * seconds the card slides 250 units left. Two seconds later it slides a further 350 left while
 * fading out, then notifies finishTarget. Each step starts the next through an NGUI tween finish
 * callback or an Invoke, naming methods on this object. Reset cancels pending Invokes and disables
 * tweeners, so a replay restarts from mPosition, which Start records.
 */
using UnityEngine;

public class CharacterCardAnimation : AnimationBase {

    public Vector3 mPosition;

    public GameObject finishTarget;

    public string finishMethod;

    // Use this for initialization
    void Start()
    {
        mPosition = this.transform.localPosition;
    }

    private void Reset()
    {
        // Both delayed steps are cancelled, so replaying before a delay elapses does not later
        // jump to a step from the old run.
        CancelInvoke("moveLeft");
        CancelInvoke("moveDispear");
        if (GetComponent<TweenScale>() != null)
        {
            GetComponent<TweenScale>().enabled = false;
        }
        if (GetComponent<TweenPosition>() != null)
        {
            GetComponent<TweenPosition>().enabled = false;
        }
        if (GetComponent<TweenAlpha>() != null)
        {
            GetComponent<TweenAlpha>().enabled = false;
        }
        // A UISprite and a UILabel are required in this object or its children; the first one
        // found of each is used.
        if (gameObject.GetComponentInChildren<UISprite>().gameObject.GetComponent<TweenScale>() != null)
        {
            gameObject.GetComponentInChildren<UISprite>().gameObject.GetComponent<TweenScale>().enabled = false;
        }
        if (gameObject.GetComponentInChildren<UILabel>().gameObject.GetComponent<TweenScale>() != null)
        {
            gameObject.GetComponentInChildren<UILabel>().gameObject.GetComponent<TweenScale>().enabled = false;
        }
        this.transform.localPosition = mPosition;
        // Alpha is restored at once because moveDispear fades the card to 0.
        TweenAlpha.Begin(this.gameObject, 0f, 1f);
    }

    public void PlayAnim()
    {
        Reset();
        // Both children start flat at 0.5 wide and 0 tall and overshoot to 0.8 by 1.1 over 0.4 s.
        // anim2 then settles them at one over 0.15 s. Only the sprite's tween drives the chain.
        gameObject.GetComponentInChildren<UISprite>().gameObject.transform.localScale = new Vector3(0.5f, 0f, 1f);
        gameObject.GetComponentInChildren<UILabel>().gameObject.transform.localScale = new Vector3(0.5f, 0f, 1f);
        TweenScale scale = TweenScale.Begin(gameObject.GetComponentInChildren<UISprite>().gameObject, 0.4f, new Vector3(0.8f, 1.1f, 1f));
        TweenScale.Begin(gameObject.GetComponentInChildren<UILabel>().gameObject, 0.4f, new Vector3(0.8f, 1.1f, 1f));
        scale.callWhenFinished = "anim2";
        scale.eventReceiver = this.gameObject;
    }

    private void anim2()
    {
        TweenScale scale = TweenScale.Begin(gameObject.GetComponentInChildren<UISprite>().gameObject, 0.15f, Vector3.one);
        TweenScale.Begin(gameObject.GetComponentInChildren<UILabel>().gameObject, 0.15f, Vector3.one);
        scale.callWhenFinished = "anim3";
        scale.eventReceiver = this.gameObject;
    }

    private void anim3()
    {
        Invoke("moveLeft", 3f);
    }

    private void moveLeft()
    {
        // Offsets are taken from mPosition, not the current position. For example, with
        // mPosition.x = 100 the card moves to -150, then to -500.
        TweenPosition move = TweenPosition.Begin(this.gameObject, 0.5f, new Vector3(mPosition.x - 250, mPosition.y, mPosition.z));
        move.callWhenFinished = "anim4";
        move.eventReceiver = this.gameObject;
    }

    private void anim4()
    {
        Invoke("moveDispear", 2f);
    }

    private void moveDispear()
    {
        TweenPosition move = TweenPosition.Begin(this.gameObject, 0.5f, new Vector3(mPosition.x - 600, mPosition.y, mPosition.z));
        TweenAlpha.Begin(this.gameObject, 0.5f, 0f);
        move.callWhenFinished = "finish";    
        move.eventReceiver = this.gameObject;
    }

    private void finish()
    {
        // Nothing is sent if the target is null or the method name is null or empty.
        if (finishTarget != null && finishMethod != null && !finishMethod.Equals(string.Empty))
        {
            finishTarget.SendMessage(finishMethod, SendMessageOptions.DontRequireReceiver);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
