/*
 * Draws one chart axis by growing its sprite pixel by pixel and adding a labelled tick at each
 * step, one tick per entry in scaleTextList. Show resets isReady and the spacing, and InitLine
 * removes old ticks and restarts the growth. IncreaseLine sets isReady once the line reaches full
 * length, which ChartContral waits on before placing values.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ChartLine : MonoBehaviour {
	public UISprite lineSprite;
	public List<string> scaleTextList;
	public GameObject scaleItem;
	public List<GameObject> scaleItems;
	public int scaleItemCount;
	public float scaleItemDistance;
	public float maxValue;
	public bool isReady;

	public enum Axis
	{X,Y};
	
	public float zeroPix=20;
	public float maxPix=20;
	public float lineLength=460;

	public Axis axis=Axis.X;

	public void Show()
	{ 
		//这里保证必须两条线均显示完毕才可以开始绘制线段
		this.isReady = false;
		lineSprite = this.GetComponent<UISprite>();
		scaleItemCount=scaleTextList.Count;
		// Ticks share the length evenly; 460 over 5 labels puts them 92 pixels apart.
		scaleItemDistance=lineLength/scaleItemCount;
		InitLine();
	}

	public void InitLine()
	{
		foreach(GameObject obj in scaleItems)
		{
			UnityEngine.Object.Destroy(obj);
		}
		scaleItems=new List<GameObject>();

		if(axis == Axis.Y)
		{
			// The Y axis maximum is the last label read as a number, so that label must parse.
			maxValue=float.Parse(scaleTextList[scaleTextList.Count-1]);
		}

		if(axis==Axis.X)
		{
			this.lineSprite.width=0;
		}
		else if(axis==Axis.Y)
		{
			this.lineSprite.height=0;
		}
		StopCoroutine("IncreaseLine");
		StartCoroutine("IncreaseLine");
	}

	private void AddScaleItem(int i)
	{
		Vector3 vect=Vector3.zero;
		if(axis==Axis.X)
		{
			// Tick i sits at zeroPix + i*distance, so with 92 spacing the first tick is at 112,
			// not at the origin.
			vect=new Vector3(zeroPix+i*scaleItemDistance,0,0);
		}
		else if(axis==Axis.Y)
		{
			vect=new Vector3(0,zeroPix+i*scaleItemDistance,0);		
		}
		GameObject obj=(GameObject)UnityEngine.Object.Instantiate(scaleItem);
		obj.transform.parent=this.lineSprite.transform;
		obj.transform.localScale=Vector3.one;
		obj.transform.localPosition=vect;
		// Tick numbers start at 1, hence the label at i-1.
		obj.GetComponent<ChartScaleItem>().Value=scaleTextList[i-1];
		scaleItems.Add(obj);
	}

	//如果直接赋值可能会导致移动时间太短而效果太差
	IEnumerator IncreaseLine()
	{
		float speed=Time.deltaTime;
		// Whichever speed is chosen, CeilToInt makes it 1 for any value up to one, so each frame
		// adds one pixel.
		if(speed<0.003f)speed=0.5f;
		
		for(int i=1;i<=scaleItemCount;i++)
		{
			if(axis==Axis.X)
			{
				while(lineSprite.width<zeroPix+i*scaleItemDistance)
				{
					lineSprite.width+=Mathf.CeilToInt(speed);
					yield return null;
				}
			}
			else if(axis==Axis.Y)
			{
				while(lineSprite.height<zeroPix+i*scaleItemDistance)
				{
					lineSprite.height+=Mathf.CeilToInt(speed);
					yield return null;
				}
			}
			AddScaleItem(i);
		}
		
		if(axis==Axis.X)
		{
			// After the last tick, the line grows on to lineLength + maxPix before the axis
			// reports ready.
			while(lineSprite.width<lineLength+maxPix)
			{
				lineSprite.width+=Mathf.CeilToInt(speed);
				yield return null;
			}
		}
		else if(axis==Axis.Y)
		{
			while(lineSprite.height<lineLength+maxPix)
			{
				lineSprite.height+=Mathf.CeilToInt(speed);
				yield return null;
			}
		}
		this.isReady = true;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
