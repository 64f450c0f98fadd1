/*
 * Shows one ability group: the name label gets the type's name, and the slider, scaled to
 * totalNum, animates up to the group's calculated score.
 */
using UnityEngine;

public class AbilityShowContral : MonoBehaviour {
	private AbilityValueObject abilityValueObject;
	public AbilitySliderContral abilitySliderContral;
	public UILabel abilityNameLabel;
	public float totalNum=1000;

	public AbilityValueObject AbilityValueObject
	{
		get{return abilityValueObject;}
		set
		{
			abilityValueObject=value;
			abilityNameLabel.text=abilityValueObject.type.ToString();
			abilitySliderContral.totalNum=totalNum;
			// Example: a score of 250 against the default 1000 fills a quarter of the bar.
			abilitySliderContral.realNum=abilityValueObject.CalculateScores();
			abilitySliderContral.ShowAnim();
		}
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
