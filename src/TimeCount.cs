/*
 * Shows on `timeLablel` the whole seconds since `StartCount`, updated every frame while counting.
 */
using UnityEngine;

public class TimeCount : MonoBehaviour {
	public UILabel timeLablel;
	private float startTime;
	public float countTime;
	public bool isCount = false;
	
	public void StartCount(){
		isCount = true;
		startTime = Time.time;
	}
	
	public void StopCount(){
		isCount = false;
	}
	
	public void StopCountToZero(){
		isCount = false;
		timeLablel.text = "0";
	}
	
	// Use this for initialization
	void Start () 
	{
	
	}
	
	private void ShowTime(){
		// Rounds down, so 12.9 seconds shows as 12.
		int time = Mathf.FloorToInt(Time.time - startTime);
		timeLablel.text = time.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		if(isCount)
			ShowTime();
	}
}
