/*
 * Starts a day's study activity like StudyButtonContral, but checks access before any request is
 * made. ShowDayContent turns away days beyond the student's current study task and sends charged
 * days for non-VIP students to an upgrade window. Situation and IntellectGame days with a Sort
 * above 40 go to a finish window instead. Only a day that passes all three checks is requested;
 * the callback, download and scene-loading chain that follows matches StudyButtonContral, keyed by
 * this class's own StudyButtonType. getIsLock sets the lock badge with the same polling but parses
 * IsCharge as an integer.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StudyButtonContralFix : MonoBehaviour {
	public DataRequestAPIImp dataRequestAPIImp;
	/// <summary>
	/// Taken from this object with GetComponent in Start when unassigned, and again in
	/// GetGamesCallBack.
	/// </summary>
	public DownloadService downloadService;
	public StudyButtonType studyButtonType = StudyButtonType.Assicuate;
	public DayContentObjectContral.StudyType studyType;
	public DayContentObjectContral dayContentObject;
	public GameObject lockObject;
	/// <summary>
	/// When false, the lock object is hidden and the charge check in ShowDayContent is skipped.
	/// </summary>
	public bool hasLock;
	public DayContent dayContent;
	public string dayId;
	public GameObject unOpenObj;
	/// <summary>
	/// This is a separate type from StudyButtonContral.StudyButtonType, so values of one cannot be
	/// assigned to the other.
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
		if(downloadService == null){
			downloadService = gameObject.GetComponent<DownloadService>();
		}
		StartCoroutine("getIsLock");
	}
	IEnumerator getIsLock()
	{
		GameObject studentObj = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO);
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
		while(dayId == null || dayId == string.Empty)
		{
			yield return null;
		}
		Day day = dbManager.FindDayByKey(dayId);
		if(lockObject!=null)
		{
			// The lock shows only when hasLock is set, the student is not VIP and IsCharge parses
			// to 1, so "01" counts as well. A non-numeric IsCharge makes int.Parse throw, which
			// ends the coroutine before the lock is set.
			if(hasLock){
				if(!studentInfoManager.IsVIP){
					Debug.Log(day.IsCharge);
					if(int.Parse(day.IsCharge)==1)
					{
						Debug.Log("in");
						lockObject.SetActive(true);
					}else{
						lockObject.SetActive(false);
					}
				}else{
					lockObject.SetActive(false);
				}

			}else{
				lockObject.SetActive(false);
			}
		}
	}

	public void ShowDayContent()
	{
		StudentInfoManager studentInfoManager =  GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		DBManager dbManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER).GetComponent<DBManager>();
		Day day = dbManager.FindDayByKey(dayId);
		// Ids are compared as integers. With the study task at day "10", day "12" opens the dialog
		// while day "9" passes, although as strings "9" would sort after "10". Both values must be
		// numeric for int.Parse.
		if(int.Parse(day.Id)>int.Parse(studentInfoManager.StudyTask.DayId))
		{		
			//未解锁课程
			GetComponentInParent<DayContentObjectContral>().OpenDialogWindow();
			return;
		}
		// This check runs only when a DayContentObjectContral sits on this object or one of its
		// parents; without one, a charged day goes on to the request.
		if(hasLock&&!studentInfoManager.IsVIP && GetComponentInParent<DayContentObjectContral>() != null&&int.Parse(day.IsCharge) == 1)
		{
			//弹出解锁窗口
			if(studyButtonType == StudyButtonType.Assicuate)
			{
				// Associate, situation and structure buttons open the upgrade window with the
				// matching experience type; every other kind opens the plain upgrade window.
				GetComponentInParent<DayContentObjectContral>().OpenUpdateWindowWithExperience(ExperienceButtonContral.ExperienceType.associate,"292");
			}else if( studyButtonType == StudyButtonType.Situation){
				GetComponentInParent<DayContentObjectContral>().OpenUpdateWindowWithExperience(ExperienceButtonContral.ExperienceType.situation,"292");
			}else if( studyButtonType == StudyButtonType.Structure){
				GetComponentInParent<DayContentObjectContral>().OpenUpdateWindowWithExperience(ExperienceButtonContral.ExperienceType.structure,"292");
			}
			else{
				GetComponentInParent<DayContentObjectContral>().OpenUpdateWindow();
			}
			return;
		}
		if(studyButtonType == StudyButtonType.Situation||studyButtonType==StudyButtonType.IntellectGame)
		{
			// Sort is parsed as an integer; for example, Sort "41" on a situation button opens the
			// finish window instead of loading content.
			if(int.Parse(day.Sort)>40){
				//情境结局窗口

						GetComponentInParent<DayContentObjectContral>().OpenSituationFinishWindow();
				return ;
			}
		}
		// Reached only after all three checks pass; ShowDayContentCallBack is referenced only by
		// this string.
		StartCoroutine(dataRequestAPIImp.getDayContent(studentInfoManager.Student.Sid,dayId,gameObject,"ShowDayContentCallBack"));
	}

	private void ShowDayContentCallBack(Hashtable ret)
	{
		ServerMessage message = ret["message"] as ServerMessage;
		// Any code other than "1" ends the flow with no retry, and dayContent keeps its previous
		// value.
		if (!message.Code.Equals("1")) {
			//失败
			return;
		}
		dayContent = ret["info"] as DayContent;
		if(dayContentObject!=null)
		{
			dayContentObject.DayContent = ret["info"] as DayContent;
		}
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
			// Intellect games fetch the game list first; GetGamesCallBack continues with the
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
	private void GetGamesCallBack(Hashtable ret)
	{
		ServerMessage message = ret["message"] as ServerMessage;
		if (!message.Code.Equals("1")) {
			//失败
			return;
		}
		List<MiniGame> miniGames = ret["info"] as List<MiniGame>;
		// The game list is published globally before its download starts.
		GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_NOWGAMES,miniGames);
		if(downloadService == null)
		{
			downloadService = GetComponent<DownloadService>();
		}
		StartCoroutine(downloadService.downloadIntellectGameContent(dayContent,miniGames,"StartIntellectGameDownloaded"));
	}
	#region startStudy
	public void StartCardStudy()
	{
		// Unlike StudyButtonContral, these methods do not stop running coroutines, so getIsLock
		// keeps polling and a second press can start a second request.
		studyButtonType = StudyButtonType.Card;
		ShowDayContent();

	}
	public void StartAssociateCardStudy()
	{
		studyButtonType = StudyButtonType.Assicuate;
		ShowDayContent();

	}
	public void StartStructureCardStudy()
	{
		studyButtonType = StudyButtonType.Structure;
		ShowDayContent();

	}
	public void StartSituationCardStudy()
	{
		studyButtonType = StudyButtonType.Situation;
		ShowDayContent();

	}
	public void StartGame()
	{
		studyButtonType = StudyButtonType.GameSentenceChoice;
		ShowDayContent();
	}

	public void StartIntellectGame()
	{
		studyButtonType = StudyButtonType.IntellectGame;
		ShowDayContent();
	}
	#endregion

	private void StartCardDownloaded()
	{
		// The day is stored under GLOBAL_NOWDAY before the scene load begins.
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
	private void StartGameDownloaded()
	{
		GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_NOWDAY,dayContent);
		StartCoroutine(
			GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>().loadSceneAsync(GlobalStaticParameter.SCENE_GAME)
		);
	}
	/// <summary>
	/// The final step of the intellect-game path, after GetGamesCallBack's download finishes.
	/// </summary>
	private void StartIntellectGameDownloaded()
	{
		GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_NOWDAY,dayContent);
		StartCoroutine(
			GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>().loadSceneAsync(GlobalStaticParameter.SCENE_INTELLECT_GAME)
		);
	}
	// Update is called once per frame
	void Update () {
	
	}

}
