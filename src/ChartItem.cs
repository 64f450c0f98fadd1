/*
 * Base view for one chart point: assigning a ChartValue copies its labels, position and color into
 * fields, and Show, empty here, is what a derived item overrides to draw itself.
 */
using UnityEngine;

public class ChartItem : MonoBehaviour {
	public string xValue;
	public string yValue;
	public float x;
	public float y;
	public Color color;

	public UILabel valueLabel;

	public virtual void Show()
	{ 

	}

	private ChartValue chartValue;

	public ChartValue ChartValue
	{
		get{return chartValue;}
		set
		{
			chartValue=value;
			this.xValue=value.xValue;
			this.yValue=value.yValue;
			this.x=value.x;
			this.y=value.y;
			this.color=value.color;
			if(valueLabel!=null)
			{
				valueLabel.text=this.yValue;
			}
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
