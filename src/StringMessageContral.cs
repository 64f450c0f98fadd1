/*
 * Shows a short toast message. Once StartHide is called, it waits showTime seconds, fades out over
 * 0.2 s and destroys itself.
 */
using UnityEngine;
using System.Collections;

public class StringMessageContral : MonoBehaviour 
{
	public UISprite background;
	public UILabel content;
	public float showTime;
	private string showContent;


	public string ShowContent {
		get {
			return showContent;
		}
		set {
			showContent = value;
			content.text = showContent;
			background.type = UIBasicSprite.Type.Sliced;
			// The label's depth sits one above the background, so the text draws over the sliced
			// sprite.
			content.depth = 1000;
			background.depth = 999;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	void OnEnable(){
	}
	public void StartHide(){
		StartCoroutine("Hide");
	}
	private IEnumerator Hide(){
		// Waits frame by frame while showTime is still 0, so the hide delay can be set after
		// StartHide has been called.
		while (showTime == 0) {
			yield return null;
		}
		yield return new WaitForSeconds (showTime);
		TweenAlpha ta = TweenAlpha.Begin(this.gameObject,0.2f,0.0f);
		TweenAlpha.Begin(content.gameObject,0.2f,0.0f);
		ta.callWhenFinished = "DestroySelf";
		ta.eventReceiver = this.gameObject;
	}
	private void DestroySelf(){
		Destroy(this.gameObject);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
