/*
 * Slides the object from from to to, flips it half a turn around Y, slides it back, then flips it
 * back again. Each stage starts when the previous tween finishes. At the end it replays PlayAnim
 * when isLoop is set, otherwise it sends finish.
 */
using UnityEngine;

public class MoveAndTurmAnimation : AnimationInterface {
	public Vector3 from = Vector3.zero;
	public Vector3 to = Vector3.one;
	public override void Reset ()
	{
		base.Reset ();
		transform.localPosition = from;
		// Clears any half-done flip left from an earlier run.
		transform.localRotation = Quaternion.identity;
	}
	
	public override void PlayAnim ()
	{
		base.PlayAnim ();
		transform.localPosition = from;
		TweenPosition tp = TweenPosition.Begin (gameObject, animationTime, to);
		tp.animationCurve = curve;
		tp.callWhenFinished = "Turn";
		tp.eventReceiver = gameObject;
	}
	#region 翻牌 
	private void Turn()
	{
		TweenRotation tr = NGUITools.AddMissingComponent<TweenRotation>(gameObject);
		if (tr == null) 
		    tr = GetComponent<TweenRotation>();
		    tr.duration = 0.2f;
		    tr.from = Vector3.zero;
		    tr.to = new Vector3(0, -180, 0);
		    // Rewinding to from makes each flip start at 0 degrees, even when the component is
		    // reused across loops.
		    tr.ResetToBeginning();
		    tr.PlayForward();
			tr.callWhenFinished = "Back";
			tr.eventReceiver=gameObject;
	}
	private void Back()
	{
		 TweenPosition tp = TweenPosition.Begin (gameObject, animationTime, from);
		 tp.animationCurve = curve;
		 tp.callWhenFinished = "TurnBack";
		 tp.eventReceiver=gameObject;
	}
	private void TurnBack()
	{
		
		TweenRotation tr = NGUITools.AddMissingComponent<TweenRotation>(gameObject);
		if (tr == null) 
			tr = GetComponent<TweenRotation>();
		tr.duration = 0.2f;
		tr.from = new Vector3(0, -180, 0);
		tr.to = Vector3.zero;
		tr.ResetToBeginning();
		tr.Play();
		if(isLoop)//稀奇的牌会一直来回转
		{
		    // Looping goes back through PlayAnim, which snaps the object back to from before it
		    // moves again.
		    tr.callWhenFinished="PlayAnim";
		    tr.eventReceiver=gameObject;
		}
		else
		{
			tr.callWhenFinished="finish";
			tr.eventReceiver=gameObject;
		}
	}
	#endregion
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
