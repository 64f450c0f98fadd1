/*
 * Runs a card through a timed chain: it pops open, pauses, fades in, slides right, pauses, then
 * slides left while fading, and finally sends finishMethod to finishTarget. Control passes from
 * step to step through tween finish callbacks and Invoke delays, and mPosition, taken in Start,
 * anchors every move.
 */
using UnityEngine;

public class FlashCardAnimation : AnimationBase {
	public Vector3 mPosition;
	public GameObject finishTarget;
	public string finishMethod;
	// Use this for initialization
	void Start () {
		mPosition = transform.localPosition;
	}

	void Reset(){
		// Cancels pending delayed steps, so replaying mid-run cannot fire stray steps left over
		// from the earlier run.
		CancelInvoke("moveRight");
		CancelInvoke("showCard");
		CancelInvoke("moveDispear");
		if (GetComponent<TweenScale> ()!=null) {
			GetComponent<TweenScale>().enabled = false;
		}
		if (GetComponent<TweenPosition> ()!=null) {
			GetComponent<TweenPosition>().enabled = false;
		}
		if (GetComponent<TweenAlpha> ()!=null) {
			GetComponent<TweenAlpha>().enabled = false;
		}
		transform.localPosition = mPosition;
		// A zero-length tween sets alpha to 0 at once, so the card stays invisible until showCard.
		TweenAlpha.Begin(gameObject, 0, 0f);
	}
	
	public void PlayAnim(){
		Reset ();
		transform.localScale = new Vector3 (0.5f, 0, 1f);
		TweenScale ts = TweenScale.Begin (gameObject, 0.4f, new Vector3 (0.8f, 1.2f, 1f));
		ts.callWhenFinished = "anim2";
		ts.eventReceiver = gameObject;
	}
	
	void anim2(){
		TweenScale ts = TweenScale.Begin (gameObject, 0.15f, Vector3.one);
		ts.callWhenFinished = "anim3";
		ts.eventReceiver= gameObject;
	}

	void anim3(){
		Invoke ("showCard", 1f);
	}

	void showCard(){
		TweenAlpha.Begin (gameObject, 1, 1f);
		// This 2 s wait starts together with the 1 s fade, so the card sits fully shown for about
		// 1 s before it moves.
		Invoke ("moveRight", 2);
	}

	void moveRight(){
		TweenPosition tp = TweenPosition.Begin (gameObject, 0.5f, new Vector3 (mPosition.x + 250, mPosition.y, mPosition.z));
		tp.callWhenFinished = "anim4";
		tp.eventReceiver = gameObject;
	}

	void anim4(){
		Invoke ("moveDispear", 2);
	}

	void moveDispear(){
		TweenPosition tp = TweenPosition.Begin (gameObject, 0.5f, new Vector3 (mPosition.x-100, mPosition.y, mPosition.z));
		TweenAlpha.Begin (gameObject, 0.5f, 0);
		tp.callWhenFinished = "finish";
		tp.eventReceiver = gameObject;
	}

	void finish(){
		if (finishTarget != null && finishMethod!=null && !finishMethod.Equals(string.Empty)) {
			finishTarget.SendMessage(finishMethod,SendMessageOptions.DontRequireReceiver);
		}
	}
	// Update is called once per frame
	void Update () {
		
	}
}
