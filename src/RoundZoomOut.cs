/*
 * Grows the object from nothing to full size while spinning it about Z, then calls
 * finishCallMethod on finishCallTarget.
 */
using UnityEngine;

public class RoundZoomOut : AnimationBase {
	public GameObject finishCallTarget;
	public string finishCallMethod;
	public float animTime = 0.5f;
	public void Reset(){
		if (GetComponent<TweenScale> ()!=null) {
			GetComponent<TweenScale>().enabled = false;
		}
		if (GetComponent<TweenRotation> ()!=null) {
			GetComponent<TweenRotation>().enabled = false;
		}
		transform.localScale = Vector3.one;
		// A zero-length tween sets the rotation to 0 at once.
		TweenRotation.Begin (gameObject, 0f, Quaternion.AngleAxis (0f, Vector3.forward));
	}
	
	public void PlayAnim(){
		Reset ();
		transform.localScale = Vector3.zero;
		// NGUI's rotation tween blends Euler angles, so going from 359 to 0 spins nearly one full
		// turn instead of one degree.
		TweenRotation.Begin (gameObject, 0f, Quaternion.AngleAxis (359f, Vector3.forward));
		TweenScale ts = TweenScale.Begin (gameObject, animTime, Vector3.one);
		TweenRotation.Begin (gameObject, animTime, Quaternion.AngleAxis (0f, Vector3.forward));
		ts.callWhenFinished = "finish";
		ts.eventReceiver = gameObject;
	}

	
	void finish(){
		if (finishCallTarget != null && finishCallMethod != string.Empty) {
			finishCallTarget.SendMessage(finishCallMethod,SendMessageOptions.DontRequireReceiver);
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
