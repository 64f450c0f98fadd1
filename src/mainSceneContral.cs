/*
 * Handles the main scene's menu buttons. Most handlers get the StudentInfoManager from
 * GlobalParameterDict, return early when the student is not logged in, and instantiate a window
 * prefab under mainCamera at zero local position and unit scale. List windows open only when the
 * remote query returns a non-null page, which is then handed to the window. StartStudy checks the
 * study task and starts CheckStudy, which waits for the global managers and then shows a finish
 * dialog or starts one of two card-study paths.
 */
using UnityEngine;
using System.Collections;

public class mainSceneContral : MonoBehaviour {

	public GameObject mainCamera;
	public GameObject dayContentObject;
	public GameObject dayContentObjectPrefab;
	public GameObject dayListObjectPrefab;
	public GameObject readListObjectPrefab;
	public GameObject dictWindowPrefab;
	public GameObject parentContralPrefab;
	public GameObject goodsWinbdowPrefab;
	public GameObject poemsWinbdowPrefab;
	public GameObject configToVIPPrefab;
	public GameObject pinyinDayListWindowPrefab;
	
	public DataRequestAPIImp dataRequestAPIImp;
	public RemoteDataManager remoteDataManager;

	public GameObject startButton;

	public GameObject studyFinishDialogWindowPrefab;

	/// <summary>
	/// Kept so that a repeated check destroys the old finish dialog before it creates another.
	/// </summary>
	private GameObject studyFinishDialogWindow;

	public void StartStudy() {
		StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		if (studentInfoManager.IsLogin) {
			// Queries page 1 with 6 days, passing this object and its own name. A null result, a
			// missing study task or a DayId of "0" starts nothing.
			DayWithPage dayWithPage = remoteDataManager.QueryDayList(1, 6, this.gameObject, "StartStudy");
			if (dayWithPage != null && studentInfoManager.StudyTask != null && studentInfoManager.StudyTask.DayId != "0") {
				// Marks that study was entered from this button; Start resets the flag to 0.
				GlobalParameterDict.setValue("fromStartStudy", 1);
				StopCoroutine("CheckStudy");
				StartCoroutine("CheckStudy");
			}
		}
	}

	private IEnumerator CheckStudy() {

		GameObject studentObj = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO);
		// Polls each frame until the student info object is registered in GlobalParameterDict. The
		// DB manager below is awaited the same way.
		while (studentObj == null) {
			studentObj = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO);
			yield return null;
		}
		StudentInfoManager studentInfoManager = studentObj.GetComponent<StudentInfoManager>();

		StudyButtonContralFix startButtonContral = startButton.GetComponent<StudyButtonContralFix>();
		startButtonContral.dayId = studentInfoManager.StudyTask.DayId;

		GameObject dbObj = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER);
		while (dbObj == null) {
			dbObj = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER);
			yield return null;
		}
		DBManager dbManager = dbObj.GetComponent<DBManager>();

		Day day = dbManager.FindDayByKey(startButtonContral.dayId);

		// Ids are compared as integers, so "07" and "7" match. int.Parse throws FormatException on
		// a non-numeric id.
		if (int.Parse(studentInfoManager.StudyTask.DayId) == int.Parse(day.Id)) {
			// A matching day with a null or empty TodayTask counts as finished and shows the
			// dialog instead of starting study.
			if (studentInfoManager.StudyTask.TodayTask == null || studentInfoManager.StudyTask.TodayTask == string.Empty) {
				if (studyFinishDialogWindow != null) {
					Destroy(studyFinishDialogWindow);
				}
				studyFinishDialogWindow = (GameObject)Instantiate(studyFinishDialogWindowPrefab);
				studyFinishDialogWindow.transform.parent = this.mainCamera.transform;
				studyFinishDialogWindow.transform.localPosition = Vector3.zero;
				studyFinishDialogWindow.transform.localScale = Vector3.one;
				yield break;
			}
		}
		// VIP students, and any day whose IsCharge parses to 0, take StartAssociateCardStudy; all
		// others take StartCardStudy.
		if (studentInfoManager.IsVIP || int.Parse(day.IsCharge) == 0) {
			startButtonContral.StartAssociateCardStudy();
		} else {
			startButtonContral.StartCardStudy();
		}
	}

	public void ParentContral() {
		StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		if (!studentInfoManager.IsLogin) {
			return;
		}
		// Each call adds a new parent control window; no reference to it is kept here.
		GameObject parentContral = (GameObject)Instantiate(parentContralPrefab);
		parentContral.transform.parent = mainCamera.transform;
		parentContral.transform.localPosition = Vector3.zero;
		parentContral.transform.localScale = Vector3.one;
	}

	public void ShowDayContent(string dayId) {
		StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		if (!studentInfoManager.IsLogin) {
			return;
		}

		MissionManager missionManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MISSION).GetComponent<MissionManager>();

		// Records the day mission before the content is shown. Write missions are refreshed only
		// when writeIds has entries.
		missionManager.UpdateMission(MissionManager.Type.day, new string[]{dayId});

		//更新写任务
		if (missionManager.writeIds != null && missionManager.writeIds.Count > 0) {
			missionManager.UpdateWriteMission();
		}

		dayContentObject = (GameObject)Instantiate(dayContentObjectPrefab);
		dayContentObject.transform.parent = mainCamera.transform;
		dayContentObject.transform.localPosition = Vector3.zero;
		dayContentObject.transform.localScale = Vector3.one;
		// dayId is set after Instantiate, so the controller has it by its Start but not during its
		// Awake or OnEnable.
		dayContentObject.GetComponent<DayContentObjectContral>().dayId = dayId;
	}

	public void ShowDayList() {
		StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		if (!studentInfoManager.IsLogin) {
			return;
		}

		// Passes this object and "ShowDayList" with page 1 of 6; the window opens only if a page
		// comes back on this call.
		DayWithPage dayWithPage = remoteDataManager.QueryDayList(1, 6, this.gameObject, "ShowDayList");
		if (dayWithPage != null) {
			GameObject dayListObject = (GameObject)Instantiate(dayListObjectPrefab);
			dayListObject.transform.parent = mainCamera.transform;
			dayListObject.transform.localPosition = Vector3.zero;
			dayListObject.transform.localScale = Vector3.one;
			dayListObject.GetComponent<DayListObjectContral>().DayWithPage = dayWithPage;
		}
	}

	public void ShowDict() {
		StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		if (!studentInfoManager.IsLogin) {
			return;
		}

		// Queries page 1 with 15 dictionary characters, using "1" as the first argument, and names
		// ShowDict as the method.
		DictCharacterWithPage dictCharacterWithPage = remoteDataManager.QueryDictCharacterList("1", 1, 15, this.gameObject, "ShowDict");
		if (dictCharacterWithPage != null) {
			GameObject dictWindow = (GameObject)Instantiate(dictWindowPrefab);
			dictWindow.transform.parent = mainCamera.transform;
			dictWindow.transform.localPosition = Vector3.zero;
			dictWindow.transform.localScale = Vector3.one;
			dictWindow.GetComponent<DictWindowContral>().DictCharacterWithPage = dictCharacterWithPage;
		}
	}

	/// <summary>
	/// Works like ShowRead but first records a read mission for readId. Its query names ShowRead,
	/// not this private method.
	/// </summary>
	private void ShowReadAfterRead(string readId) {
		StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		if (!studentInfoManager.IsLogin) {
			return;
		}

		MissionManager missionManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MISSION).GetComponent<MissionManager>();

		missionManager.UpdateMission(MissionManager.Type.read, new string[]{readId});

		object nowReadTablePage = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWREADPAGE);
		// The saved read page defaults to 1. A stored value must be a boxed int, or the unboxing
		// cast throws InvalidCastException.
		int nowPage = 1;
		if (nowReadTablePage != null) {
			nowPage = (int)nowReadTablePage;
		}

		ReadWithPage readWithPage = remoteDataManager.QueryReadList(nowPage, 6, this.gameObject, "ShowRead");
		if (readWithPage != null) {
			GameObject readListObject = (GameObject)Instantiate(readListObjectPrefab);
			readListObject.transform.parent = mainCamera.transform;
			readListObject.transform.localPosition = Vector3.zero;
			readListObject.transform.localScale = Vector3.one;
			readListObject.GetComponent<ReadListObjectContral>().ReadWithPage = readWithPage;
		}
	}

	public void ShowRead() {
		StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		if (!studentInfoManager.IsLogin) {
			return;
		}
		
		object nowReadTablePage = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWREADPAGE);
		int nowPage = 1;
		if (nowReadTablePage != null) {
			nowPage = (int)nowReadTablePage;
		}
		
		ReadWithPage readWithPage = remoteDataManager.QueryReadList(nowPage, 6, this.gameObject, "ShowRead");
		if (readWithPage != null) {
			GameObject readListObject = (GameObject)Instantiate(readListObjectPrefab);
			readListObject.transform.parent = mainCamera.transform;
			readListObject.transform.localPosition = Vector3.zero;
			readListObject.transform.localScale = Vector3.one;
			readListObject.GetComponent<ReadListObjectContral>().ReadWithPage = readWithPage;
		}
	}

	public void ChangeSid() {
		StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		// There is no login check here, so the login window also opens for a student who is not
		// logged in.
		studentInfoManager.ShowLoginWindow();
	}

	public void ShowGoods() {
		StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		if (!studentInfoManager.IsLogin) {
			return;
		}
		GameObject goodsWindow = (GameObject)Instantiate(goodsWinbdowPrefab);
		goodsWindow.transform.parent = mainCamera.transform;
		goodsWindow.transform.localPosition = Vector3.zero;
		goodsWindow.transform.localScale = Vector3.one;
	}

	public void ShowPoems() {
		StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		if (!studentInfoManager.IsLogin) {
			return;
		}
		GameObject poemsWindow = (GameObject)Instantiate(poemsWinbdowPrefab);
		poemsWindow.transform.parent = mainCamera.transform;
		poemsWindow.transform.localPosition = Vector3.zero;
		poemsWindow.transform.localScale = Vector3.one;
	}

	public void ShowPinyin() {
		StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		if (!studentInfoManager.IsLogin) {
			return;
		}
		GameObject pinyinDayWindow = (GameObject)Instantiate(pinyinDayListWindowPrefab);
		pinyinDayWindow.transform.parent = mainCamera.transform;
		pinyinDayWindow.transform.localPosition = Vector3.zero;
		pinyinDayWindow.transform.localScale = Vector3.one;
	}

	public void UpVIP() {
		StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		if (!studentInfoManager.IsLogin) {
			return;
		}

		// Uses the camera found by tag rather than the mainCamera field, and adds 20 to the
		// window's depth so it draws above the other windows.
		GameObject taggedCamera = GameObject.FindGameObjectWithTag("MainCamera");
		
		GameObject configToVIPWindow = (GameObject)Instantiate (configToVIPPrefab);
		configToVIPWindow.transform.parent = taggedCamera.transform;
		configToVIPWindow.transform.localPosition = Vector3.zero;
		configToVIPWindow.transform.localScale = Vector3.one;
		
		Util.AddDepth (configToVIPWindow, 20);
	}

	// Use this for initialization
	void Start () {
		// Resets the flag that StartStudy sets to 1, then lets ScenesManager run anything queued
		// before loading, such as ShowDayContent from MiniGameMainContral.Home.
		GlobalParameterDict.setValue ("fromStartStudy", 0);
		ScenesManager scenesManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>();
		scenesManager.ExecuteAfterLoading();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
