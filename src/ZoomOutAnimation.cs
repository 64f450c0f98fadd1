using UnityEngine;

/// <summary>
/// Scales from "from" to "to" over animationTime along curve, then calls finish.
/// </summary>
public class ZoomOutAnimation : AnimationInterface {

	public Vector3 from = Vector3.zero;
	public Vector3 to = Vector3.one;

	public override void PlayAnim ()
	{
		base.PlayAnim ();
		transform.localScale = from;
		TweenScale ts = TweenScale.Begin (gameObject, animationTime, to);
		ts.animationCurve = curve;
		ts.callWhenFinished = "finish";
		ts.eventReceiver = gameObject;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
