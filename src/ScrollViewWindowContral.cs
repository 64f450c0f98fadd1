/*
 * Shows a text popup. Enabling it zooms the window in from zero scale and fades the background in
 * over 0.2 s; Close reverses both and destroys the object when the scale tween ends.
 */
using UnityEngine;

public class ScrollViewWindowContral :MonoBehaviour 
{
	public GameObject background;
	public GameObject window;
	public UILabel contentLabel;
	private string content;

	public string Content {
		get {
			return content;
		}
		set {
			content = value;
			// Wraps the text in NGUI color markup so it renders in black.
			contentLabel.text = "[000000]"+content+"[-]";
		}
	}

	void OnEnable(){
		Show();
	}
	private void Show(){
		window.transform.localScale = Vector3.zero;
		TweenScale.Begin(window,0.2f,Vector3.one);
		TweenAlpha.Begin(background,0,0);
		TweenAlpha.Begin(background,0.2f,1);
	}
	public void Close(){
		TweenScale ts = TweenScale.Begin(window,0.2f,Vector3.zero);
		TweenAlpha.Begin(background,0.2f,0);
		ts.callWhenFinished = "DestroySelf";
		ts.eventReceiver = gameObject;
	}
	private void DestroySelf(){
		Destroy(gameObject);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
