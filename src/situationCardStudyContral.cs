/*
 * Runs a day's situation study. On enable it reads the current DayContent from the global
 * dictionary, fills the character grid with its SituationTask list, and after half a second starts
 * loading the first grid button if no character has been chosen. ShowContent records a study
 * count, marks the chosen character as studying and earlier studying ones as learned, updates the
 * step label, and hands the character to the card window.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class situationCardStudyContral : studyContralBase {

	public CharactersGridContral charactersGridContral;
	public Character nowCharacter;
	public situationCardWindowContral cardWindowContral;

	public UILabel step;

	void Start () {
		if(assetBundleManager==null)
			assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
	}

	void OnEnable(){
		Init();
	}

	/// <summary>
	/// States are created only when the list is missing or empty, so they survive re-enabling; a
	/// day with a different task count keeps the old list.
	/// </summary>
	void InitButtonStates(){
		if(buttonStates==null||buttonStates.Count==0){
			buttonStates=new List<StudyCharacterButtonContral.State>();
			for(int i=0;i<dayContent.SituationTask.Count;i++){
				buttonStates.Add(StudyCharacterButtonContral.State.unStudy);
			}
		}
	}

	void Init(){
		dayContent = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWDAY) as DayContent;

		InitButtonStates();
		charactersGridContral.Characters=dayContent.SituationTask;
		charactersGridContral.ShowPage(1);
		SetStep("0");

		// Stopping first keeps repeated enables from running two PlayFirst coroutines.
		StopCoroutine("PlayFirst");
		StartCoroutine("PlayFirst");
	}

	IEnumerator PlayFirst(){
		yield return new WaitForSeconds(0.5f);
		// nowCharacter is dereferenced here, so it must exist; an empty Id means nothing is chosen
		// yet.
		if(nowCharacter.Id==null||nowCharacter.Id.Equals(string.Empty)){
			charactersGridContral.nowGridChildren[0].GetComponentInChildren<StudyCharacterButtonContral>().gameObject.SendMessage("LoadAssetBundle");
		}
	}

	void SetStep(string index){
		// Shows progress as index over the situation task count, for example "3/10".
		step.text=index+"/"+dayContent.SituationTask.Count;
	}

	public void SetCharacterButtonState(){
		// The index string is parsed and reduced by one for the zero-based list; for example "3"
		// gives slot 2.
		int nowIndex=int.Parse(GetCharacterIndex(nowCharacter))-1;

		int index=0;
		// The loop iterates a copy because setting a List element through its indexer during a
		// foreach over the list itself throws.
		foreach(StudyCharacterButtonContral.State state in buttonStates.ToArray()){

			if(state==StudyCharacterButtonContral.State.studying){
				buttonStates[index]=StudyCharacterButtonContral.State.learned;
			}


			index++;
		}

		Debug.Log(nowIndex);
		buttonStates[nowIndex]=StudyCharacterButtonContral.State.studying;
		
		charactersGridContral.gameObject.SendMessage("RefreshButtons");
	}

	void ShowContent(Character character){

		Debug.Log(character);
		nowCharacter=character;

		StudentStatisticsManager manager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>();
		manager.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.studyCount,character,0);

		SetCharacterButtonState();
		SetStep(GetCharacterIndex(character));

		cardWindowContral.Character=nowCharacter;
		cardWindowContral.PlayVoiceAndShowSituation();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
