/*
 * Draws a bar in the value's color at its x on the baseline, growing its height from zero toward
 * y.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChartItemPrismatical : ChartItem {

	public UISprite sprite;

	public override void Show()
	{ 
		this.transform.localPosition=new Vector3(x,0,0);
		this.transform.localScale=Vector3.one;
		sprite.color=color;
		sprite.height=0;
		StopCoroutine("IncreaseSprite");
		StartCoroutine("IncreaseSprite");
	}

	IEnumerator IncreaseSprite()
	{
		while(sprite.height<y)
		{
			// Rounding the frame time up adds one pixel per frame; the final line snaps the height
			// to y rounded up.
			sprite.height+=Mathf.CeilToInt(Time.deltaTime);
			yield return null;
		}
		sprite.height=Mathf.CeilToInt(y);
		yield return null;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


}
