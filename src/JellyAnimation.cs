/*
 * Squashes the object to (0.8, 1.1) over anim1Time, then wobbles it through three alternating
 * shapes before it settles back at full scale. Each step is started by the previous tween's finish
 * callback.
 */
using UnityEngine;

public class JellyAnimation : AnimationBase {
	
	public float anim1Time = 1f;
	//这是最后果冻来回抖动动画要执行的时间，共执行4个步骤，所以每部执行时间是anim2Time/4
	public float anim2Time = 1f;//in sec

	public void Reset(){
		if (GetComponent<TweenScale> ()!=null) {
			GetComponent<TweenScale>().enabled = false;
		}
		transform.localScale = Vector3.one;
	}
	
	public void PlayAnim(){
		Reset ();
		TweenScale ts = TweenScale.Begin (gameObject, anim1Time, new Vector3 (0.8f, 1.1f, 1f));
		ts.callWhenFinished = "anim2";
		ts.eventReceiver = gameObject;
	}
	
	void anim2(){
		// With anim2Time 1, each of the four wobble steps lasts 0.25 s; with anim1Time 1 the whole
		// effect takes 2 s.
		TweenScale ts = TweenScale.Begin (gameObject, anim2Time/4, new Vector3 (1.1f, 0.9f, 1f));
		ts.callWhenFinished = "anim3";
		ts.eventReceiver= gameObject;
	}

	void anim3(){
		TweenScale ts = TweenScale.Begin (gameObject, anim2Time/4, new Vector3 (0.9f, 1.1f, 1f));
		ts.callWhenFinished = "anim4";
		ts.eventReceiver = gameObject;
	}
	
	void anim4(){
		TweenScale ts = TweenScale.Begin (gameObject, anim2Time/4, new Vector3 (1.1f, 0.9f, 1f));
		ts.callWhenFinished = "anim5";
		ts.eventReceiver= gameObject;
	}

	void anim5(){
		// This last step sets no callback, so the chain ends here at scale one.
		TweenScale.Begin (gameObject, anim2Time/4, Vector3.one);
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
