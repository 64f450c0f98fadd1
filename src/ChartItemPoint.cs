using UnityEngine;

public class ChartItemPoint : ChartItem {

	public UISprite sprite;

	/// <summary>
	/// The point pops in from zero scale over 0.2 seconds, the same as the spacing between items.
	/// </summary>
	public override void Show()
	{
		this.transform.localPosition=new Vector3(x,y,0);
		this.transform.localScale=Vector3.zero;
		TweenScale.Begin(this.gameObject,0.2f,Vector3.one);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
