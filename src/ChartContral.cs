/*
 * Base chart that waits for both axes to finish drawing, then places one item per ChartValue, one
 * every 0.2 seconds. InitContent is empty here and runs on every enable, so a derived class
 * supplies the values and calls InitChart.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChartContral : MonoBehaviour {

	public GameObject item;
	public ChartLine xLine;
	public ChartLine yLine;
	public List<ChartValue> valueList;
	public List<GameObject> itemList;


	void OnEnable ()
	{
		InitContent ();
	}

	private float GetXPosition(string value)
	{
		for(int i=0;i<xLine.scaleTextList.Count;i++)
		{
			string temp=xLine.scaleTextList[i];
			if(value.Equals(temp))
			{
				GameObject obj=xLine.scaleItems[i];
				// Offset of the matching tick from the axis origin; an xValue with no matching
				// label gives 0.
				return (obj.transform.localPosition.x-xLine.zeroPix);
			}
		}
		return 0 ;
	}
	
	private float GetYPosition(string value)
	{
		float temp= float.Parse(value);
		// Scales the value against the axis maximum and the top tick's height; for example,
		// maxValue 100, a top tick at 480 and zeroPix 20 put 50 at 240 - 20 = 220.
		return(temp/yLine.maxValue*yLine.scaleItems[yLine.scaleItems.Count-1].transform.localPosition.y-yLine.zeroPix);
	}

	public virtual void InitContent()
	{ 

	}

	public virtual void InitChart()
	{ 
		//删除
		foreach(GameObject obj in itemList)
		{
			UnityEngine.Object.Destroy(obj);
		}
		itemList.Clear();
		StopCoroutine("InitChartCoroutine");
		StartCoroutine("InitChartCoroutine");
	}

	private void AddChartItem(ChartValue value)
	{
		GameObject obj=(GameObject)UnityEngine.Object.Instantiate(item);
		obj.transform.parent=this.transform;
		obj.GetComponent<ChartItem>().ChartValue=value;
		obj.GetComponent<ChartItem>().Show();
		itemList.Add(obj);
	}

	IEnumerator InitChartCoroutine()
	{
		while(!xLine.isReady || !yLine.isReady)
		{
			yield return null;
		}
		foreach(ChartValue value in valueList)
		{
			value.x=GetXPosition(value.xValue);
			value.y=GetYPosition(value.yValue);
			AddChartItem(value);
			yield return new WaitForSeconds(0.2f);
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
