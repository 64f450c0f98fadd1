/*
 * Animates a slider from zero to realNum/totalNum and fades the bar's red channel as it fills,
 * restarting on enable and whenever ShowAnim is called.
 */
using UnityEngine;
using System.Collections;

public class AbilitySliderContral : MonoBehaviour {
	public UISlider slider;
	public UILabel numLabel;
	public UILabel percentLabel;
	public string unit;
	public float totalNum=100;
	public float realNum=50;
	public float speed=1;
	public bool isForAbility=true;
	// Use this for initialization
	void Start () {
	}

	void OnEnable()
	{
		ShowAnim();
	}

	public void ShowAnim()
	{
		// Stopping by name first makes a new call restart from zero instead of running two
		// animations on the same slider.
		StopCoroutine("ShowAnimCoroutine");
		StartCoroutine("ShowAnimCoroutine");
	}

	IEnumerator ShowAnimCoroutine()
	{
		slider.value=0;
		float sliderTo=realNum/totalNum;
		Color color=Color.white;
		while(slider.value<sliderTo)
		{
			slider.value=Mathf.Min(slider.value+Time.deltaTime*speed,sliderTo);
			slider.foregroundWidget.color=new Color(color.r*(1-slider.value),color.g,color.b);
			int textInt=Mathf.CeilToInt(slider.value*realNum/sliderTo);
			if(textInt>Mathf.CeilToInt(realNum))
			{
				textInt=Mathf.CeilToInt(realNum);
			}
			if(percentLabel!=null)
			{
				percentLabel.text="%";
			}
			if(isForAbility)
			{
				// The label shows the fill as a percent; for example, 300 of 1000 ends at 30.
				numLabel.text=Mathf.CeilToInt(slider.value*100).ToString();
			}
			yield return null;
		}
	}

	void Update()
	{
	}
}
