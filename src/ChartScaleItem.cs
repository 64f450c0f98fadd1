using UnityEngine;

public class ChartScaleItem : MonoBehaviour {

	public UILabel scaleNameLabel;
	public string value;

	/// <summary>
	/// Setting the value also updates the tick's label text.
	/// </summary>
	public string Value
	{
		get{return this.value;}
		set
		{
			this.value = value;
			scaleNameLabel.text=value;
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
