/*
 * Starts a day's study activity from a button. On Start it sets a lock badge by polling a global
 * registry until the student info, the database manager and dayId are all available. Each public
 * Start method records the activity kind in studyButtonType and calls ShowDayContent, which
 * requests the day's content from the server. ShowDayContentCallBack then stores that content and
 * picks a download coroutine by kind, passing the name of a Start...Downloaded method, which
 * publishes the day in GlobalParameterDict and loads the matching scene. Intellect games take one
 * more server round trip for the game list before their download starts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(DownloadService))]
[RequireComponent(typeof(DataRequestAPIImp))]
public class StudyButtonContral : MonoBehaviour {
	/// <summary>
	/// Builds the server requests; each callback is handed to it by method name together with this
	/// gameObject.
	/// </summary>
	public DataRequestAPIImp dataRequestAPIImp;
	/// <summary>
	/// The last content returned by the server; the download and scene-loading steps read it.
	/// </summary>
	public DayContent dayContent;
	public StudyButtonType studyButtonType = StudyButtonType.Assicuate;
	/// <summary>
	/// Key of the day for the database lookup and the server requests; getIsLock waits until it is
	/// non-empty.
	/// </summary>
	public string dayId;
	public DayContentObjectContral dayContentObject;
	public DayContentObjectContral.StudyType studyType;
	public DownloadService downloadService;
	public GameObject lockObject;
	/// <summary>
	/// When false, the lock object is always hidden.
	/// </summary>
	public bool hasLock;
	/// <summary>
	/// Chooses which download runs in ShowDayContentCallBack and therefore which scene is loaded
	/// afterwards.
	/// </summary>
	public enum StudyButtonType
	{
		Card,
		Assicuate,
		Structure,
		Situation,
		GameSentenceChoice,
		IntellectGame
	}
	// Use this for initialization
	void Start () {
		// Falls back to the DownloadService on this object, which RequireComponent guarantees,
		// when none is assigned.
		if(downloadService == null){
			downloadService = gameObject.GetComponent<DownloadService>();
		}
		StartCoroutine("getIsLock");
	}
	IEnumerator getIsLock()
	{
		GameObject studentObj = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO);
		// The registry may not hold the student object yet, so this checks once per frame until it
		// does.
		while(studentObj == null)
		{
			studentObj = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO);
			yield return null;
		}
		StudentInfoManager studentInfoManager = studentObj.GetComponent<StudentInfoManager>();
		
		GameObject dbObj = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER);
		while(dbObj == null)
		{
			dbObj = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER);
			yield return null;
		}
		DBManager dbManager = dbObj.GetComponent<DBManager>();
		// dayId may be set after Start runs, so the database lookup waits for it.
		while(dayId == null || dayId == string.Empty)
		{
			yield return null;
		}
		Day day = dbManager.FindDayByKey(dayId);
		if(lockObject!=null)
		{
			// The lock shows only when the button is lockable, the student is not VIP and the
			// day's IsCharge is exactly the string "1".
			if(hasLock && !studentInfoManager.IsVIP&&day.IsCharge=="1")
			{
				lockObject.SetActive(true);
			}
			else{
				lockObject.SetActive(false);
			}
		}
	}

	void OnEnable()
	{
	}

	public void ShowDayContent()
	{
		// Expects the student info object to be registered already; unlike getIsLock, this does
		// not wait for it.
		StudentInfoManager studentInfoManager =  GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		// ShowDayContentCallBack is referenced only by this string, so renaming the method breaks
		// the link.
		StartCoroutine(dataRequestAPIImp.getDayContent(studentInfoManager.Student.Sid,dayId,gameObject,"ShowDayContentCallBack"));
	}

	private void ShowDayContentCallBack(Hashtable ret)
	{
		ServerMessage message = ret["message"] as ServerMessage;
		// Any code other than "1" leaves dayContent unchanged and starts nothing.
		if (!message.Code.Equals("1")) {
			//失败
			return;
		}
		dayContent = ret["info"] as DayContent;
		if(dayContentObject!=null)
		{
			dayContentObject.DayContent = ret["info"] as DayContent;
		}
		// Each branch passes the name of the Downloaded method that the download service calls
		// when it finishes.
		if(studyButtonType == StudyButtonType.Assicuate)
		{
			StartCoroutine(downloadService.downloadAssociateCardStudyContent(dayContent,studyType, "StartAssociateCardDownloaded"));
		}
		else if(studyButtonType == StudyButtonType.Card)
		{
			StartCoroutine(downloadService.downloadCardStudyContent(dayContent,studyType, "StartCardDownloaded"));
		}
		else if(studyButtonType == StudyButtonType.GameSentenceChoice)
		{
			StartCoroutine(downloadService.downloadGameContent(dayContent,studyType, "StartGameDownloaded"));
		}
		else if(studyButtonType == StudyButtonType.IntellectGame)
		{
			// Intellect games first fetch the day's game list; GetGamesCallBack then starts their
			// download.
			StartCoroutine(dataRequestAPIImp.getDayGames(dayId,gameObject,"GetGamesCallBack"));
		}
		else if(studyButtonType == StudyButtonType.Situation)
		{
			StartCoroutine(downloadService.downloadSituationCardStudyContent(dayContent,studyType, "StartSituationCardDownloaded"));
		}
		else if(studyButtonType == StudyButtonType.Structure){
			StartCoroutine(downloadService.downloadStructureCardStudyContent(dayContent,studyType, "StartStructureCardDownloaded"));
		}
		else
		{

		}
	}


	#region startStudy
	public void StartCardStudy()
	{
		// Cancels any pending request, any download and a still-waiting getIsLock, so a later
		// press replaces an earlier one instead of running alongside it. If getIsLock is cut
		// short, the lock object keeps its current state.
		StopAllCoroutines();
		studyButtonType = StudyButtonType.Card;
		ShowDayContent();

	}
	public void StartAssociateCardStudy()
	{
		StopAllCoroutines();
		studyButtonType = StudyButtonType.Assicuate;
		ShowDayContent();

	}
	public void StartStructureCardStudy()
	{
		StopAllCoroutines();
		studyButtonType = StudyButtonType.Structure;
		ShowDayContent();

	}
	public void StartSituationCardStudy()
	{
		StopAllCoroutines();
		studyButtonType = StudyButtonType.Situation;
		ShowDayContent();

	}

	public void StartCharacterVoiceGame()
	{
		StopAllCoroutines();
		studyButtonType = StudyButtonType.GameSentenceChoice;
		StartCoroutine("StartCharacterVoiceGameCoroutine");
	}

	public void StartPhraseVoiceGame()
	{
		StopAllCoroutines();
		studyButtonType = StudyButtonType.GameSentenceChoice;
		StartCoroutine("StartPhraseVoiceGameCoroutine");
	}

	public void StartSentenceChoiceGame()
	{
		StopAllCoroutines();
		studyButtonType = StudyButtonType.GameSentenceChoice;
		StartCoroutine("StartSentenceChoiceGameCoroutine");
	}

	/// <summary>
	/// Uses the same GameSentenceChoice kind as the three game methods above, but goes through
	/// ShowDayContent and so ends by loading SCENE_GAME.
	/// </summary>
	public void StartGame()
	{
		StopAllCoroutines();
		studyButtonType = StudyButtonType.GameSentenceChoice;
		ShowDayContent();
	}

	public void StartIntellectGame()
	{
		StopAllCoroutines();
		studyButtonType = StudyButtonType.IntellectGame;
		ShowDayContent();
	}
	#endregion
	/// <summary>
	/// Requests day content only when none has been received yet.
	/// </summary>
	private void StartCardStudyCoroutine()
	{
		if(dayContent == null)
		{
			ShowDayContent();
		}

	}
	private void StartAssociateCardStudyCoroutine()
	{
		if(dayContent == null)
		{
			ShowDayContent();
		}
	}
	private void StartStructureCardStudyCoroutine()
	{
		if(dayContent == null)
		{
			ShowDayContent();
		}
	}
	private void StartSituationCardStudyCoroutine()
	{
		if(dayContent == null)
		{
			ShowDayContent();
		}
	}
	private void StartGameCoroutine()
	{
		if(dayContent == null)
		{
			ShowDayContent();
		}
	}
	private void StartIntellectGameCoroutine()
	{
		if(dayContent == null)
		{
			ShowDayContent();
		}
	}
	private void GetGamesCallBack(Hashtable ret)
	{
		ServerMessage message = ret["message"] as ServerMessage;
		if (!message.Code.Equals("1")) {
			//失败
			return;
		}
		List<MiniGame> miniGames = ret["info"] as List<MiniGame>;
		// The game list is published under GLOBAL_NOWGAMES before its download starts.
		GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_NOWGAMES,miniGames);
		// Resolves the service here as well, in case it is still unassigned.
		if(downloadService == null)
		{
			downloadService = GetComponent<DownloadService>();
		}
		StartCoroutine(downloadService.downloadIntellectGameContent(dayContent,miniGames,"StartIntellectGameDownloaded"));
	}
	private void StartCardDownloaded()
	{
		// The day is stored globally before the scene load begins.
		GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_NOWDAY,dayContent);
		StartCoroutine(
			GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>().loadSceneAsync(GlobalStaticParameter.SCENE_STUDY_CARD)
		);
	}
	private void StartAssociateCardDownloaded()
	{
		GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_NOWDAY,dayContent);
		StartCoroutine(
			GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>().loadSceneAsync(GlobalStaticParameter.SCENE_ASSOCIATE_CARD)
		);
	}
	private void StartStructureCardDownloaded()
	{
		GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_NOWDAY,dayContent);
		StartCoroutine(
			GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>().loadSceneAsync(GlobalStaticParameter.SCENE_STRUCTURE_CARD)
		);
	}

	private void StartSituationCardDownloaded()
	{
		GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_NOWDAY,dayContent);
		StartCoroutine(
			GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>().loadSceneAsync(GlobalStaticParameter.SCENE_SITUATION_CARD)
		);
	}
	private void StartCharacterVoiceGameDownloaded()
	{
		GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_NOWDAY,dayContent);
		StartCoroutine(
			GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>().loadSceneAsync(GlobalStaticParameter.SCENE_CHARACTERVOICE_GAME)
		);
	}

	private void StartPhraseVoiceGameDownloaded()
	{
		GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_NOWDAY,dayContent);
		StartCoroutine(
			GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>().loadSceneAsync(GlobalStaticParameter.SCENE_PHRASEVOICE_GAME)
		);
	}

	private void StartSentenceChoiceGameDownloaded()
	{
		GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_NOWDAY,dayContent);
		StartCoroutine(
			GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>().loadSceneAsync(GlobalStaticParameter.SCENE_SENTENCECHOICE_GAME)
		);
	}

	private void StartGameDownloaded()
	{
		GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_NOWDAY,dayContent);
		StartCoroutine(
			GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>().loadSceneAsync(GlobalStaticParameter.SCENE_GAME)
		);
	}
	/// <summary>
	/// The final step of the intellect-game path, reached after GetGamesCallBack's download
	/// finishes.
	/// </summary>
	private void StartIntellectGameDownloaded()
	{
		GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_NOWDAY,dayContent);
		StartCoroutine(
			GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>().loadSceneAsync(GlobalStaticParameter.SCENE_INTELLECT_GAME)
		);
	}

	public void Show(){
	}

	// Update is called once per frame
	void Update () {
	
	}

}
