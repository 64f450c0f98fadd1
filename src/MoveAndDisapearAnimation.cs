/*
 * Moves the object from one local position to another over animationTime while fading it out, then
 * sends finish to itself.
 */
using UnityEngine;

public class MoveAndDisapearAnimation : AnimationInterface {

	public Vector3 from = Vector3.zero;
	public Vector3 to = Vector3.one;

	public override void Reset ()
	{
		base.Reset ();
		transform.localPosition = from;
		TweenAlpha.Begin (gameObject, 0f, 1f);
	}

	public override void PlayAnim ()
	{
		base.PlayAnim ();
		transform.localPosition = from;
		TweenPosition tp = TweenPosition.Begin (gameObject, animationTime, to);
		// The zero-length tween makes the object opaque at once, so the fade that follows always
		// starts from alpha 1.
		TweenAlpha.Begin (gameObject, 0f, 1f);
		TweenAlpha.Begin (gameObject, animationTime, 0f);
		tp.animationCurve = curve;
		tp.callWhenFinished = "finish";
		tp.eventReceiver = gameObject;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
