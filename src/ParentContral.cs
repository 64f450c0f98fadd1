/*
 * Runs a popup container that scales its window up each time it is enabled and snaps itself back
 * to the local origin whenever it drifts. On Close it shrinks the window and fades the background
 * before destroying itself.
 */
using UnityEngine;

public class ParentContral : MonoBehaviour {
	public GameObject window;
	public GameObject background;
	
	void Start () {	
	
	}

	void OnEnable(){
		Show();
	}

	public void Close () {
		TweenScale scale = TweenScale.Begin(window, 0.2f, Vector3.zero);	
		TweenAlpha.Begin(background, 0.2f, 0);	
		scale.callWhenFinished = "DestroySelf";
		scale.eventReceiver = gameObject;	
	}

	void OnGUI(){
		// OnGUI can run several times per frame; the check pins the position at zero.
		if(gameObject.transform.localPosition != Vector3.zero){
			gameObject.transform.localPosition = Vector3.zero;
		}
	}
	
	void DestroySelf() {
		Destroy(gameObject);
	}

	void Show(){
		window.transform.localScale = Vector3.zero;
		TweenScale.Begin(window, 0.2f, Vector3.one);
	}
	
	void Update () {
	
	}
}
