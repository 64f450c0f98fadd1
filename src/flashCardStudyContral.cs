/*
 * Drives flash card study over the day's characters through a paged character grid. Each enable
 * reads the current day, gives its TodayTask to the grid and shows page 1. Half a second later, if
 * no character has been shown yet, the first grid button is asked to load its bundle. ShowContent
 * takes the chosen character, counts a study and moves the studying mark. It then fills the
 * character label and card picture, plays both card animations and plays the voice. ShowNext moves
 * to the next button on the page, or turns the page and starts its first character slot.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class flashCardStudyContral : studyContralBase
{


	public CharactersGridContral charactersGridContral;
	public Character nowCharacter;

	public GameObject cardPosition;

	public GameObject flashCard;
	public GameObject characterCard;

	// Use this for initialization

	void Start()
	{
		if(assetBundleManager==null)
		{
			assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
		}
	}

	void OnEnable()
	{
		Init();
	}

	/// <summary>
	/// One unStudy state per task character is created only when the list is missing or empty, so a
	/// non-empty list from an earlier enable keeps its marks.
	/// </summary>
	void InitButtonStates()
	{
		if (buttonStates == null || buttonStates.Count == 0)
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
		// Stopping first keeps a quick disable and enable from leaving two PlayFirst timers
		// running.
		StopCoroutine("PlayFirst");
		StartCoroutine("PlayFirst");
	}

	IEnumerator PlayFirst()
	{
		yield return new WaitForSeconds(0.5f);
		// A null or empty Id means nothing has been shown yet; otherwise the character already
		// shown stays.
		if (nowCharacter.Id == null || nowCharacter.Id.Equals(string.Empty))
		{
			charactersGridContral.nowGridChildren[0].GetComponentInChildren<StudyCharacterButtonContral>().gameObject.SendMessage("LoadAssetBundle");
		}
	}

	/// <summary>
	/// Turns every studying mark into learned, then marks the current character as studying and
	/// tells the grid to refresh. GetCharacterIndex is 1-based, so the third task character, "3",
	/// becomes index 2.
	/// </summary>
	public void SetCharacterButtonState()
	{
		int nowIndex = int.Parse(GetCharacterIndex(nowCharacter)) - 1;
		int forIndex = 0;
		// The loop runs over a copy from ToArray, because writing entries of the list while
		// enumerating the list itself would throw.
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

	public void PlayCharacterVoice()
	{
		audio.Stop();
		AssetBundle bundle = assetBundleManager.getAssetBundle(SZUtil.getCharacterVoiceUrl(nowCharacter));
		if (bundle != null)
		{
			GameObject asset = (GameObject)bundle.mainAsset;
			audio.clip = asset.GetComponent<CharacterExtend>().voice;
			audio.Play();
		}
	}

	/// <summary>
	/// nowCharacter is set first because SetCharacterButtonState and the bundle lookups below both
	/// read it.
	/// </summary>
	void ShowContent(Character character)
	{
		nowCharacter = character;
		StudentStatisticsManager statisticsManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>();
		statisticsManager.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.studyCount, character, 0);
		SetCharacterButtonState();
		characterCard.GetComponentInChildren<UILabel>().text = character.Source;
		// The card picture comes from the same bundle as the voice. Without that bundle the label
		// still updates but the previous picture stays.
		if (assetBundleManager.getAssetBundle(SZUtil.getCharacterVoiceUrl(nowCharacter)) != null)
		{
			GameObject asset = (GameObject)assetBundleManager.getAssetBundle(SZUtil.getCharacterVoiceUrl(nowCharacter)).mainAsset;
			flashCard.GetComponentInChildren<UITexture>().mainTexture = asset.GetComponent<CharacterExtend>().card;
		}

		characterCard.SendMessage("PlayAnim");
		flashCard.SendMessage("PlayAnim");
		PlayCharacterVoice();
	}

	/// <summary>
	/// The index counts every child on the current page, and -1 (the character is not on this page)
	/// does nothing. If the following slot holds a character button, that button loads. Otherwise
	/// the grid gets Next, and 0.5 seconds later ShowNexPageFirst starts the new page. On the
	/// page's last slot nothing happens.
	/// </summary>
	void ShowNext()
	{
		CancelInvoke("Invoke");
		int nowIndex = getNowCharacterIndex();
		if (nowIndex == -1)
		{
			return;
		}
		if (nowIndex < charactersGridContral.nowGridChildren.Count - 1)
		{
			if (charactersGridContral.nowGridChildren[nowIndex + 1].GetComponentInChildren<StudyCharacterButtonContral>() != null)
			{
				charactersGridContral.nowGridChildren[nowIndex + 1].GetComponentInChildren<StudyCharacterButtonContral>().gameObject.SendMessage("LoadAssetBundle");

			}
			else
			{
				charactersGridContral.gameObject.SendMessage("Next");
				Invoke("ShowNexPageFirst", 0.5f);
			}
		}
	}

	void ShowNexPageFirst()
	{
		// The new page is started from slot 1 rather than slot 0.
		charactersGridContral.nowGridChildren[1].GetComponentInChildren<StudyCharacterButtonContral>().gameObject.SendMessage("LoadAssetBundle");
	}

	/// <summary>
	/// Positions count every grid child, including those without a character button, so the result
	/// indexes nowGridChildren directly.
	/// </summary>
	int getNowCharacterIndex()
	{
		int findIndex = 0;
		foreach (GameObject itemObj in charactersGridContral.nowGridChildren)
		{
			StudyCharacterButtonContral characterButtonContral = itemObj.GetComponentInChildren<StudyCharacterButtonContral>();
			if (characterButtonContral != null)
			{
				if (characterButtonContral.Character.Id == nowCharacter.Id)
				{
					return findIndex;
				}
			}
			findIndex++;
		}
		return -1;
	}

	// Update is called once per frame
	void Update()
	{
	}
}
