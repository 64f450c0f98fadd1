/*
 * Moves its object between two anchors with NGUI tweens. MovePosition tweens the transform toward
 * position2 and the scale to toScale, and asks for MoveFinish when the tween ends. ResetPosition
 * snaps back to position1 at full scale.
 */
using UnityEngine;

public class cardMoveContral : MonoBehaviour {

	public GameObject position1;
	public GameObject position2;
	public GameObject target; 
	public float duration=0.5f;
	public Vector3 toScale=new Vector3(0.3f,0.3f);

	public void MovePosition(){
		TweenTransform tweenTransform=TweenTransform.Begin(gameObject,duration,position2.transform);
		TweenScale.Begin(gameObject,duration,toScale);
		tweenTransform.callWhenFinished="MoveFinish";
		if(target!=null){
			tweenTransform.eventReceiver=target;
		}
	}
	
	public void ResetPosition(){
		// Tweens are disabled first so a running one doesn't overwrite the snapped position on its
		// next update.
		StopTween();
		transform.localPosition=position1.transform.localPosition;
		transform.localScale=Vector3.one;
	}

	private void StopTween(){
		if(GetComponent<TweenScale>()!=null){
			GetComponent<TweenScale>().enabled=false;
		}
		if(GetComponent<TweenTransform>()!=null){
			GetComponent<TweenTransform>().enabled=false;
		}
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
