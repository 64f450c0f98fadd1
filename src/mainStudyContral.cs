/*
 * Drives the main character study page over a paged character grid. Each enable reads the current
 * day, sets up button states, shows page 1 and sets the step to 0. Half a second later it starts
 * the first button if no character is current. ShowContent takes a chosen character, counts a
 * study, moves the studying mark and shows its 1-based position. It then hands the character to
 * the character window, which plays its voice.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class mainStudyContral : studyContralBase
{



	public CharactersGridContral charactersGridContral;
	public Character nowCharacter;

	public CharacterWindowContral characterWindowContral;

	public UILabel step;

	void Start()
	{
		if(assetBundleManager==null)
		{
			assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
		}
	}


	// Use this for initialization
	void OnEnable()
	{
		Init();
	}

	void InitButtonStates()
	{
		// Built again only when the task count changes, so studied and learned marks stay while
		// the day's task stays the same.
		if (buttonStates == null || buttonStates.Count != dayContent.TodayTask.Count)
		{
			buttonStates = new List<StudyCharacterButtonContral.State>();
			for (int i = 0; i < dayContent.TodayTask.Count; i++)
			{
				buttonStates.Add(StudyCharacterButtonContral.State.unStudy);
			}
		}
	}

	void Init()
	{
		dayContent = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWDAY) as DayContent;
		InitButtonStates();
		charactersGridContral.Characters = dayContent.TodayTask;
		charactersGridContral.ShowPage(1);
		SetStep("0");
		// Stopping first keeps a quick disable and enable from leaving two PlayFirst timers
		// running.
		StopCoroutine("PlayFirst");
		StartCoroutine("PlayFirst");
	}

	IEnumerator PlayFirst()
	{
		yield return new WaitForSeconds(0.5f);
		// A null or empty Id means no character has been shown since the page was set up.
		if (nowCharacter.Id == null || nowCharacter.Id.Equals(string.Empty))
		{
			charactersGridContral.nowGridChildren[0].GetComponentInChildren<StudyCharacterButtonContral>().gameObject.SendMessage("LoadAssetBundle");
		}
	}

	void SetStep(string index)
	{
		step.text = index + "/" + dayContent.TodayTask.Count;
	}

	public void SetCharacterButtonState()
	{
		// GetCharacterIndex returns a 1-based string, so "4" maps to buttonStates[3].
		int nowIndex = int.Parse(GetCharacterIndex(nowCharacter)) - 1;
		int forIndex = 0;
		// The loop runs over a copy from ToArray so that entries of buttonStates can be set during
		// it.
		foreach (StudyCharacterButtonContral.State state in buttonStates.ToArray())
		{
			if (state == StudyCharacterButtonContral.State.studying)
			{
				buttonStates[forIndex] = StudyCharacterButtonContral.State.learned;
			}
			forIndex++;
		}
		Debug.Log(nowIndex);
		buttonStates[nowIndex] = StudyCharacterButtonContral.State.studying;
		charactersGridContral.gameObject.SendMessage("RefreshButtons");
	}

	void ShowContent(Character character)
	{
		Debug.Log(character);
		nowCharacter = character;
		StudentStatisticsManager statisticsManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>();
		statisticsManager.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.studyCount, character, 0);
		SetCharacterButtonState();
		// The step uses the same 1-based index, e.g. "4/6" for the fourth of six characters.
		SetStep(GetCharacterIndex(character));
		characterWindowContral.Character = nowCharacter;
		characterWindowContral.PlayCharacterVoice();
	}
	// Update is called once per frame
	void Update()
	{
	}
}
