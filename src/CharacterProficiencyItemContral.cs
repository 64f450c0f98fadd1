/*
 * Shows one character's proficiency: the label gets the character looked up from the database, and
 * the slider animates its score against a total of 500.
 */
using UnityEngine;

public class CharacterProficiencyItemContral : MonoBehaviour {
	private CharacterStatistics characterStatistics;
	public UILabel characterLabel;
	public AbilitySliderContral abilitySliderContral;

	public CharacterStatistics CharacterStatistics
	{
		get{return characterStatistics;}
		set
		{
			characterStatistics=value;
			DBManager dbManager = GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER).GetComponent<DBManager>();
			DictCharacter dictCharacter=dbManager.FindDictCharacterByKey(characterStatistics.Id,"1");
			characterLabel.text=dictCharacter.Source;
			abilitySliderContral.totalNum=500;
			abilitySliderContral.realNum=getCharacterStatisticsNum(characterStatistics);
			abilitySliderContral.ShowAnim();
		}
	}
	
	private float getCharacterStatisticsNum(CharacterStatistics obj)
	{
		float ratio=0f;
		// If either count is zero the ratio stays 0, so the division only runs with a nonzero
		// answer count.
		if(obj.RightCount==0 || obj.AnswerCount==0)
		{
			ratio=0;
		}
		else
		{
			ratio=(float.Parse(obj.RightCount.ToString()))/(float.Parse(obj.AnswerCount.ToString()));
		}
		
		// Example: 8 right of 10 answers, a Score of 60 and a StudyCount of 3 give 0.8*10 + 60 +
		// 60 = 128.
		float scores=Mathf.Ceil(ratio*10f+obj.Score+obj.StudyCount*20);
		return scores;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
