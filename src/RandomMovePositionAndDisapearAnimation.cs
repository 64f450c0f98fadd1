/*
 * Moves the object from a fixed start to a random point while fading it out, then sends finish to
 * itself.
 */
using UnityEngine;

public class RandomMovePositionAndDisapearAnimation : AnimationInterface {
	
	public Vector3 from = Vector3.zero;
	public float xRangeFrom = -100,xRangeTo = 100,yRangeFrom=-100,yRangeTo = 100;
	
	public override void PlayAnim ()
	{
		base.PlayAnim ();
		transform.localPosition = from;
		float x = Random.Range (xRangeFrom, xRangeTo);
		float y = Random.Range (yRangeFrom, yRangeTo);
		// x and y are absolute local coordinates, not offsets from from, and z is always 0.
		Vector3 to = new Vector3 (x, y, 0);
		TweenPosition tp = TweenPosition.Begin (gameObject, animationTime, to);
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
