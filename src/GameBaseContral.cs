/*
 * Shared base for the mini game controllers: it holds step counters, scene references and
 * services, and turns answers into statistics and scores. A subclass sets type before calling
 * OnEnable, which updates the title, finds the asset bundle manager and starts the statistics
 * timer. ChangeStep either ends the game with the scores window once the step reaches totalStep,
 * or records the step and updates the label. Right scores the answer and has ScoresContral call
 * ChangeStepNow, which moves on. Wrong and RightWithOutChangeStep update counts without advancing.
 */
using UnityEngine;
using System.Collections;

public class GameBaseContral : MonoBehaviour {

	public int nowStep;
	public int totalStep;

	public UILabel stepLabel;

	public UILabel gameStepLabel;

	public UISlider gameStepSlider;

	public MiniGameMainContral.Type type;

	public GameTitle title;

	public MiniGameMainContral mianContral;

	public MiniGame miniGame;
	
	public AssetBundleManager assetBundleManager;
	
	public DownloadService  downloadService;

	public TimeCount timeCount;


	public virtual void InitContent()
	{

	}

	public virtual void CheckAnswer()
	{

	}

	public virtual void CheckAnswerWithObj(GameObject go)
	{
		
	}

	public virtual void ChangeStep(int i)
	{
		StudentStatisticsManager statisticsManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent< StudentStatisticsManager >();

		// With five questions, ChangeStep(5) logs time and shows the scores, and nowStep stays 4.
		if(i >= totalStep)
		{
			statisticsManager.AddAbilityStatistics(StudentStatisticsManager.AbilityCountType.time, type);
			mianContral.scores.GetComponent< ScoresContral >().ShowScoresWindow();
			return ;
		}
		
		nowStep = i;
		
		
		// Each shown question counts as one answer in statistics, and each Wrong adds another.
		statisticsManager.AddAbilityStatistics(StudentStatisticsManager.AbilityCountType.answerCount, type);
		
		// The label is 1-based, so step index 0 shows as 1/total.
		SetStep(nowStep + 1);
	}

	public virtual void Right()
	{
		StudentStatisticsManager statisticsManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent< StudentStatisticsManager >();
		
		statisticsManager.AddAbilityStatistics(StudentStatisticsManager.AbilityCountType.rightCount, type);

		mianContral.scores.GetComponent< ScoresContral >().AddAnswerCount();
		mianContral.scores.GetComponent< ScoresContral >().AddRightCount();
		mianContral.scores.GetComponent< ScoresContral >().AddAnswerTime();
		// This object and the name ChangeStepNow are passed as the callback to run once scores are
		// calculated.
		mianContral.scores.GetComponent< ScoresContral >().CalculateScoresWithCallBack(gameObject, "ChangeStepNow");
	}

	/// <summary>
	/// Private but reachable by name through the scores callback; it moves one step past nowStep.
	/// </summary>
	private void ChangeStepNow()
	{
		ChangeStep(nowStep + 1);
	}

	public virtual void RightWithOutChangeStep()
	{
		mianContral.scores.GetComponent< ScoresContral >().AddAnswerCount();
		mianContral.scores.GetComponent< ScoresContral >().AddRightCount();
		mianContral.scores.GetComponent< ScoresContral >().AddAnswerTime();
		mianContral.scores.GetComponent< ScoresContral >().CalculateScores();
	}

	public virtual void SetStep(int step)
	{
		StartCoroutine(SetStepCoroutine(step));
	}

	public virtual void StartTimeCount()
	{
		if(timeCount != null)
		{
			timeCount.StartCount();
		}
	}
	
	/// <summary>
	/// Waits frame by frame until mianContral is assigned before using its scores.
	/// </summary>
	IEnumerator SetStepCoroutine(int step)
	{
		while(mianContral == null)
		{
			yield return null;
		}

		// Full-score time depends on the game type: 50 for LookingShadow, 20 for ColorGraphics,
		// and 10 for the other listed types; any other type keeps the earlier value.
		if(type == MiniGameMainContral.Type.Advertisement)
		{
			mianContral.scores.GetComponent< ScoresContral >().fullScoreTime = 10;
		}
		else if(type == MiniGameMainContral.Type.ColorGraphics)
		{
			mianContral.scores.GetComponent< ScoresContral >().fullScoreTime = 20;
		}
		else if(type == MiniGameMainContral.Type.Connection)
		{
			mianContral.scores.GetComponent< ScoresContral >().fullScoreTime = 10;
		}
		else if(type == MiniGameMainContral.Type.DailySort)
		{
			mianContral.scores.GetComponent< ScoresContral >().fullScoreTime = 10;
		}
		else if(type == MiniGameMainContral.Type.DescriptionCorrespondence)
		{
			mianContral.scores.GetComponent< ScoresContral >().fullScoreTime = 10;
		}
		else if(type == MiniGameMainContral.Type.FindDifferent)
		{
			mianContral.scores.GetComponent< ScoresContral >().fullScoreTime = 10;
		}
		else if(type == MiniGameMainContral.Type.FindSame)
		{
			mianContral.scores.GetComponent< ScoresContral >().fullScoreTime = 10;
		}
		else if(type == MiniGameMainContral.Type.Grouping)
		{
			mianContral.scores.GetComponent< ScoresContral >().fullScoreTime = 10;
		}
		else if(type == MiniGameMainContral.Type.InterestingLiteracy)
		{
			mianContral.scores.GetComponent< ScoresContral >().fullScoreTime = 10;
		}
		else if(type == MiniGameMainContral.Type.LookingShadow)
		{
			mianContral.scores.GetComponent< ScoresContral >().fullScoreTime = 50;
		}
		else if(type == MiniGameMainContral.Type.Memoryflop)
		{
			mianContral.scores.GetComponent< ScoresContral >().fullScoreTime = 10;
		}
		else if(type == MiniGameMainContral.Type.MemorySort)
		{
			mianContral.scores.GetComponent< ScoresContral >().fullScoreTime = 10;
		}

		// Three stars are available per step, so five steps allow fifteen.
		mianContral.scores.GetComponent< ScoresContral >().fullStar = totalStep * 3;
		
		
		
		// The label is taken from the main controller each time, replacing any reference set on
		// this object.
		gameStepLabel = mianContral.gameStepLabel;
		
		gameStepLabel.text = step.ToString() + "/" + totalStep.ToString();
		
		// Score timing is started again each time a step is set.
		mianContral.scores.GetComponent< ScoresContral >().StartCountTime();
	}

	public virtual void Wrong()
	{
		StudentStatisticsManager statisticsManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent< StudentStatisticsManager >();
		statisticsManager.AddAbilityStatistics(StudentStatisticsManager.AbilityCountType.answerCount, type);
		mianContral.scores.GetComponent< ScoresContral >().AddAnswerCount();
	}

	public virtual void OnEnable()
	{
		title.type = type;
		title.ChangeTitle();

		// The manager is fetched from the global dictionary only when none is assigned.
		if(assetBundleManager == null)
		{
			assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent< AssetBundleManager >();
		}

		StudentStatisticsManager statisticsManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent< StudentStatisticsManager >();
		statisticsManager.StartAbilityCountTime();
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
