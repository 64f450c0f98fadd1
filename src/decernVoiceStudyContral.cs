/*
 * Runs a listening quiz over the day's task characters, one question at a time. Each enable resets
 * to the first character and starts the download coroutine, which is passed LoadOver, the method
 * that shows the first question. For each question the Spell label is set. The correct character
 * plus up to three others from the day are shuffled into answer buttons that appear 0.2 seconds
 * apart, and then the voice plays. Buttons report picks through AnswerClick, and a right pick
 * schedules NextQuestion two seconds later. Passing the last character opens a continue window
 * whose reply reloads the main scene for the same day.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(DownloadService))]
public class decernVoiceStudyContral : studyContralBase
{

	/// <summary>
	/// Its loadCharacterInFollowRead coroutine is started from Init and is passed the method name
	/// LoadOver, which shows the first question.
	/// </summary>
	public DownloadService downloadService;

	public UIGrid grid;
	/// <summary>
	/// Answer buttons created for the current question; RemoveNowGrid destroys them and replaces
	/// the list on each enable and before each question.
	/// </summary>
	public List<GameObject> nowGridChildren;

	/// <summary>
	/// Options for the current question: the correct character is added first, then up to three
	/// others, and the list is then shuffled.
	/// </summary>
	public List<Character> answerList;
	/// <summary>
	/// A new list copied from TodayTask that serves as the pool of other options, so reshuffling it
	/// never changes TodayTask's order.
	/// </summary>
	public List<Character> answerTempList;

	public GameObject questionObj;

	public Character nowCharacter;

	public UILabel step;

	/// <summary>
	/// Index into TodayTask of the question on screen; it is 0 after each enable and is clamped to
	/// the last index when the quiz ends.
	/// </summary>
	public int nowIndex;

	public GameObject decernVoiceCharacterButton;

	public GameObject continueWindow;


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

	void RemoveNowGrid()
	{
		// On the first call there is nothing to destroy, so the list is only created.
		if (nowGridChildren == null)
		{
			nowGridChildren = new List<GameObject>();
			return;
		}
		foreach (GameObject itemObj in nowGridChildren)
		{
			// DestroyImmediate removes the buttons in the same frame rather than at frame end,
			// before the new question's buttons are added to the grid.
			DestroyImmediate(itemObj);
		}
		nowGridChildren = new List<GameObject>();
	}

	void Init()
	{
		RemoveNowGrid();
		nowIndex = 0;
		// The day is read from global state on each enable, so the quiz follows whichever day was
		// set last.
		dayContent = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWDAY) as DayContent;
		InitTempList();
		// Shows zero of the total until the first question appears, e.g. "0/5" for five task
		// characters.
		SetStep("0");
		StartCoroutine(downloadService.loadCharacterInFollowRead(dayContent, "LoadOver"));
	}

	void InitTempList()
	{
		answerTempList = new List<Character>();
		foreach (Character character in dayContent.TodayTask)
		{
			answerTempList.Add(character);
		}
	}

	/// <summary>
	/// With six task characters this yields the current one plus the first three others in shuffled
	/// order, four in all. A day with fewer characters gives fewer options, and a single character
	/// gives only the correct one. Candidates with the current character's Id are skipped.
	/// </summary>
	void InitAnswerList()
	{
		answerList = new List<Character>();
		answerList.Add(nowCharacter);

		int getCharacterCountNum = 0;
		// Reshuffled on each question, so the other options vary between questions.
		answerTempList = Util.randomList(answerTempList);
		foreach (Character character in answerTempList)
		{
			if (character.Id != nowCharacter.Id)
			{
				answerList.Add(character);
				getCharacterCountNum++;
				if (getCharacterCountNum >= 3)
				{
					break;
				}
			}
		}
	}

	void SetStep(string index)
	{
		step.text = index + "/" + dayContent.TodayTask.Count;
	}

	void LoadOver()
	{
		// Starts at nowIndex, which Init has set to 0.
		ShowCharacterQuestion(nowIndex);
	}

	void AddCharacter(Character character)
	{
		GameObject itemObj = (GameObject)Instantiate(decernVoiceCharacterButton);

		itemObj.transform.parent = grid.gameObject.transform;
		itemObj.transform.localPosition = Vector3.zero;
		itemObj.transform.localScale = Vector3.one;
		nowGridChildren.Add(itemObj);
		// Each button gets its character and is told to report picks to this object's AnswerClick
		// by name.
		itemObj.GetComponentInChildren<DecernVoiceCharacterButtonContral>().Character = character;
		itemObj.GetComponentInChildren<DecernVoiceCharacterButtonContral>().loadFinishTarget = gameObject;
		itemObj.GetComponentInChildren<DecernVoiceCharacterButtonContral>().loadFinishFunction = "AnswerClick";
		itemObj.GetComponentInChildren<DecernVoiceCharacterButtonContral>().Show();
		grid.Reposition();
	}

	void ShowCharacterQuestion(int index)
	{
		RemoveNowGrid();
		CancelInvoke("ShowQuestionAnim");
		// The step is 1-based: index 2 of five shows "3/5".
		SetStep((index + 1).ToString());
		nowCharacter = dayContent.TodayTask[index];

		StudentStatisticsManager statisticsManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>();
		// One study is counted for the character each time it is shown as a question.
		statisticsManager.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.studyCount, nowCharacter, 0);

		InitAnswerList();
		// The correct character was added first, so shuffling is what moves it away from the first
		// button.
		answerList = Util.randomList(answerList);
		answerList = Util.randomList(answerList);

		questionObj.GetComponentInChildren<UILabel>().text = nowCharacter.Spell;

		// Buttons then appear one by one, and the voice plays only after the last one is added.
		StartCoroutine("ShowQuestionAnim");
	}

	/// <summary>
	/// Marks every button whose character Id equals the pick: right if it is the question's
	/// character, wrong otherwise.
	/// </summary>
	public void CheckClickAnswer(Character character)
	{
		foreach (GameObject itemObj in nowGridChildren)
		{
			Character tempCharacter = itemObj.GetComponentInChildren<DecernVoiceCharacterButtonContral>().Character;
			if (tempCharacter.Id == character.Id)
			{
				if (tempCharacter.Id == nowCharacter.Id)
				{
					itemObj.GetComponentInChildren<DecernVoiceCharacterButtonContral>().Right();
					// If the right answer is clicked again, the NextQuestion that is already waiting
					// is dropped and restarted, so it advances only once; a wrong pick leaves it.
					CancelInvoke("NextQuestion");
					Invoke("NextQuestion", 2f);
				}
				else
				{
					itemObj.GetComponentInChildren<DecernVoiceCharacterButtonContral>().Wrong();
				}
			}
		}
	}

	public void AnswerClick(Character character)
	{
		CheckClickAnswer(character);
	}

	/// <summary>
	/// Plays the voice clip from the character's asset bundle. If the manager holds no bundle,
	/// nothing plays. The stop first cuts off any clip still sounding.
	/// </summary>
	public void PlayVoice()
	{
		audio.Stop();
		AssetBundle bundle = assetBundleManager.getAssetBundle(SZUtil.getCharacterVoiceUrl(nowCharacter));
		if (bundle != null)
		{
			GameObject go = (GameObject)bundle.mainAsset;
			audio.clip = go.GetComponent<CharacterExtend>().voice;
			audio.Play();
		}
	}

	/// <summary>
	/// With five characters, moving past index 4 clamps nowIndex back to 4 and opens the continue
	/// window instead of another question.
	/// </summary>
	public void NextQuestion()
	{
		nowIndex++;
		if (nowIndex > dayContent.TodayTask.Count - 1)
		{
			nowIndex = dayContent.TodayTask.Count - 1;
			ShowContinue();
			return;
		}
		ShowCharacterQuestion(nowIndex);
	}



	void ShowContinue()
	{
		GameObject windowObject = (GameObject)Instantiate(continueWindow);
		windowObject.GetComponent<ContinueWindowContral>().content.text = "小朋友，你真棒，所有的字都答对了，我们去做游戏吧";
		// The window is told to send ReturnToMain to this object.
		windowObject.GetComponent<ContinueWindowContral>().eventTarget = gameObject;
		windowObject.GetComponent<ContinueWindowContral>().message = "ReturnToMain";
	}

	/// <summary>
	/// Asks the scene manager to run ShowDayContent with this day's id once the main scene loads,
	/// so the player returns to the same day.
	/// </summary>
	void ReturnToMain()
	{
		ScenesManager scenesManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>();
		scenesManager.executeMethodAfterLoad = "ShowDayContent";
		scenesManager.param = dayContent.DayId;
		StartCoroutine(scenesManager.loadSceneAsync(GlobalStaticParameter.SCENE_MAIN));
	}



	IEnumerator ShowQuestionAnim()
	{
		// Every grow animation on the question plays first, followed by 0.2 seconds before the
		// first button.
		GrowUpAnimation[] anims = questionObj.GetComponentsInChildren<GrowUpAnimation>();
		foreach (GrowUpAnimation anim in anims)
		{
			anim.PlayAnim();
		}
		yield return new WaitForSeconds(0.2f);
		foreach (Character character in answerList)
		{
			AddCharacter(character);
			// Each button comes 0.2 seconds after the previous one, so four options take 1.0
			// second in all, including the first wait, before the voice plays.
			yield return new WaitForSeconds(0.2f);
		}
		PlayVoice();
	}

	// Update is called once per frame
	void Update()
	{
	}
}
