/*
 * Shakes the object sideways through six moves of animTime/6 each, swinging to 35, -30, 20, -5 and
 * 5 before returning to 0. It then calls finishCallMethod on finishCallTarget. Each move starts
 * from the previous tween's finish callback.
 */
using UnityEngine;

public class ShakeAnimation : AnimationBase {
	
	public GameObject finishCallTarget;
	public string finishCallMethod;
	public float animTime = 0.5f;
	
	public void Reset(){
		if (GetComponent<TweenPosition> ()!=null) {
			GetComponent<TweenPosition>().enabled = false;
		}
		// The resting position is taken to be the local origin, so an object placed elsewhere
		// snaps there on every play.
		transform.localPosition = Vector3.zero;
		transform.localScale = Vector3.one;
	}
	
	public void PlayAnim(){
		Reset ();
		// With animTime 0.5, each move lasts about 0.083 s.
		TweenPosition tp = TweenPosition.Begin (gameObject, animTime/6, new Vector3 (35, 0, 0));
		tp.callWhenFinished = "back1";
		tp.eventReceiver = gameObject;
	}
	
	void back1(){
		TweenPosition tp = TweenPosition.Begin (gameObject, animTime/6, new Vector3 (-30, 0, 0));
		tp.callWhenFinished = "forward1";
		tp.eventReceiver= gameObject;
	}
	
	void forward1(){
		TweenPosition tp = TweenPosition.Begin (gameObject, animTime/6, new Vector3 (20, 0, 0));
		tp.callWhenFinished = "back2";
		tp.eventReceiver = gameObject;
	}
	
	void back2(){
		TweenPosition tp = TweenPosition.Begin (gameObject, animTime/6, new Vector3 (-5, 0, 0));
		tp.callWhenFinished = "forward2";
		tp.eventReceiver= gameObject;
	}

	void forward2(){
		TweenPosition tp = TweenPosition.Begin (gameObject, animTime/6, new Vector3 (5, 0, 0));
		tp.callWhenFinished = "back3";
		tp.eventReceiver= gameObject;
	}
	
	void back3(){
		TweenPosition tp = TweenPosition.Begin (gameObject, animTime/6, Vector3.zero);
		tp.callWhenFinished = "finish";
		tp.eventReceiver= gameObject;
	}

	
	void finish(){
		if (finishCallTarget != null && finishCallMethod != string.Empty) {
			finishCallTarget.SendMessage(finishCallMethod,SendMessageOptions.DontRequireReceiver);
		}
	}
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable(){
	}
	// Update is called once per frame
	void Update () {
		
	}
}
