/*
 * Grows the object from a flat scale to full size with a slight overshoot, and shrinks it back the
 * same way in reverse. After either direction it calls finishCallMethod on finishCallTarget. Each
 * half uses 80% and 20% of animTime, so animTime 0.5 gives 0.4 s plus 0.1 s.
 */
using UnityEngine;

public class GrowUpAnimation : AnimationBase {

	public GameObject finishCallTarget;
	public string finishCallMethod;
	public float animTime = 0.5f;

	public void Reset(){
		if (GetComponent<TweenScale> ()!=null) {
			GetComponent<TweenScale>().enabled = false;
		}
		transform.localScale = Vector3.one;
	}

	public void PlayAnim(){
		Reset ();
		transform.localScale = new Vector3 (0.5f, 0, 0);
		TweenScale ts = TweenScale.Begin (gameObject, animTime*0.8f, new Vector3 (0.8f, 1.1f, 1f));
		ts.callWhenFinished = "anim2";
		ts.eventReceiver = gameObject;
	}

	void anim2(){
		TweenScale ts = TweenScale.Begin (gameObject, animTime*0.2f, Vector3.one);
		ts.callWhenFinished = "finish";
		ts.eventReceiver= gameObject;
	}

	void finish(){
		if (finishCallTarget != null && finishCallMethod != string.Empty) {
			finishCallTarget.SendMessage(finishCallMethod,SendMessageOptions.DontRequireReceiver);
		}
	}

	/// <summary>
	/// There is no Reset here, so shrinking starts from whatever scale the object has now.
	/// </summary>
	public void PlayBackAnim(){
		TweenScale ts = TweenScale.Begin (gameObject,animTime*0.2f, new Vector3 (0.8f, 1.1f, 1f));
		ts.callWhenFinished = "anim3";
		ts.eventReceiver = gameObject;
	}
	
	public void PlayForwardOrBack(){
		// Any scale below full width, including one caught mid-grow, counts as hidden and replays
		// the grow from the start.
		if (transform.localScale.x < 1f) {
			PlayAnim();
		} else {
			PlayBackAnim();
		}
	}

	public void PlayBackIfShow(){
		if(transform.localScale.y>0f){
			PlayBackAnim();
		}
	}

	void anim3(){
		TweenScale ts = TweenScale.Begin (gameObject, animTime*0.8f, new Vector3 (0.5f, 0, 0));
		ts.callWhenFinished = "finish";
		ts.eventReceiver = gameObject;
	}

	void OnEnable () {
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
