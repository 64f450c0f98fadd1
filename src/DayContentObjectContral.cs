/*
 * Drives the window that lists a day's study buttons. On Start it mutes the main music and hides
 * the buttons. When the CharacterStudied flag is 1 and a current day is stored, it sends a
 * study-task update. It then reveals the buttons one by one, handing each its day id, study type
 * and a reference back to this window. Server replies arrive as Hashtables with "message" and
 * "info" entries, through callback methods named in each request. Closing tweens the window away,
 * restores the music and destroys the object. Each Open method replaces any existing child window
 * of its kind.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent (typeof (DataRequestAPIImp))]
public class DayContentObjectContral : MonoBehaviour {
	public DataRequestAPIImp dataRequestAPIImp;
	public DayContent dayContent;
	public string dayId;
	public List<GameObject> buttonList;
	public GameObject window;
	public GameObject background;
	public List<GameObject> showList;
	public GameObject helpButton;
	public GameObject cacheButton;
	public GameObject updateWindowPrefab;
	public GameObject updateWindow;
	public GameObject situationFinishWindowPrefab;
	public GameObject situationFinishWindow;
	public GameObject updateWindowWithExperiencePrefab;
	public GameObject updateWindowWithExperience;
	public GameObject dialogWindowPrefab;
	public GameObject dialogWindow;
	public StudyType studyType;
	// Use this for initialization
	void Start () {
		GameObject mainMusic = GameObject.FindGameObjectWithTag("MainMusic");
		// Before the music object exists, StopMainMusic waits for it and mutes it.
		if(mainMusic != null){
			mainMusic.GetComponent<MuteAudioSource>().SetMuteSound();
		}
		StartCoroutine("StopMainMusic");
		
		dataRequestAPIImp = gameObject.GetComponent<DataRequestAPIImp>();
		
		gameObject.transform.localPosition = Vector3.zero;
		foreach(GameObject go in buttonList){
			go.SetActive(false);
		}
		
		//如果需要诊断 且今天正在学的天 那么保存诊断结果
		object isStudy = GlobalParameterDict.getValue("CharacterStudied");
		object tempday = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWDAY);
		// The flag is set by CharacterSetStudyFlag; the server reply goes to UpdateStudyTask on
		// this object by name.
		if(isStudy!=null && ((int)isStudy) ==1 && tempday!=null){
			DayContent dayContent = (DayContent) tempday;
			StartCoroutine(dataRequestAPIImp.updateStudyTask(dayContent.DayId,gameObject,"UpdateStudyTask"));
		}
		
		Show();
	}
	
	
	//播放音乐 有主界面来控制播放，是否关闭音乐需要调用场快的静音方法
	
	IEnumerator StopMainMusic(){
		GameObject mainMusic = GameObject.FindGameObjectWithTag("MainMusic");
		// Polls once per frame until an object tagged MainMusic exists, so the coroutine keeps
		// running if none ever appears.
		while(mainMusic == null){
			mainMusic = GameObject.FindGameObjectWithTag("MainMusic");
			yield return null;
		}
		mainMusic.GetComponent<MuteAudioSource>().SetMuteSound();
	}
	
	void UpdateStudyTask(Hashtable ret){
		
		ServerMessage message = ret["message"] as ServerMessage;
		// Any code other than "1" returns here without touching the stored student state.
		if(message.Code.Equals("1")){
			
		}else{
			return;
		}
		
		LoginReturnObj loginreturn  = ret["info"] as LoginReturnObj;
		
		StudentInfoManager studentInfoManager 
			= GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();  
		// Copies the returned study task and character count into the shared StudentInfoManager.
		// Clearing the stored current day afterwards makes tempday null in Start, so the update
		// condition fails on the next open.
		studentInfoManager.StudyTask = loginreturn.StudyTask;
		
		studentInfoManager.CharacterAmount = loginreturn.CharacterAmount;
		
		GlobalParameterDict.setValue("PinyinStudied",null);
		GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_NOWDAY,null);
	}
	
	public DayContent DayContent{
		get{
			return dayContent;
		}
		
		set{
			dayContent = value;
			// Every button must carry a StudyButtonContralFix component, because its dayContent is
			// set without a null check.
			foreach(GameObject go in buttonList){
				StudyButtonContralFix sbc = go.GetComponent<StudyButtonContralFix>();
				sbc.dayContent = dayContent;
			}
		}
	}
	
	/// <summary>
	/// Runs on every activation, rerunning the button reveal and submitting character statistics
	/// each time.
	/// </summary>
	void OnEnable(){
		Show();
		//发送统计信息
		StudentStatisticsManager statisticsManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>();
		statisticsManager.SubmitCharacterStatistics();
	}
	
	
	public void Close(){
		TweenScale scale = TweenScale.Begin(window,0.2f,Vector3.zero);
		TweenAlpha.Begin(background,0.2f,0f);
		// When the 0.2 second shrink finishes, the tween calls DestroySelf on this object by name.
		scale.callWhenFinished = "DestroySelf";
		scale.eventReceiver = gameObject; 
	}
	
	void DestroySelf(){
		
		GameObject mainMusic = GameObject.FindGameObjectWithTag("MainMusic");
		// Undoes the mute applied in Start before the window is destroyed.
		mainMusic.GetComponent<MuteAudioSource>().SetOpenSound();
		Destroy(gameObject);
	}
	
	
	
	public void Show(){
		
		StartCoroutine("InitButtons");
		
	}

	public void ShowDayContent(string dayId){
		
		StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		
		// Requests the day content for the student's Sid; the reply goes to ShowDayContentCallBack
		// by name.
		StartCoroutine(dataRequestAPIImp.getDayContent(studentInfoManager.Student.Sid,dayId,gameObject,"ShowDayContentCallBack"));
	}
	
	
	private void ShowDayContentCallBack(Hashtable ret){
		ServerMessage message = ret["message"] as ServerMessage;
		if(message.Code.Equals("1")){
			
		}else{
			return;
		}
		// Writes the field directly rather than through the DayContent setter, so the buttons'
		// dayContent is not updated here.
		dayContent = ret["info"] as DayContent;
		Debug.Log(dayContent.DayId);
		StartCoroutine("InitButtons");
	}
	
	
	IEnumerator InitButtons(){
		foreach(GameObject go in buttonList){

			go.SetActive(true);
			StudyButtonContralFix sbc= go.GetComponent<StudyButtonContralFix>();
			sbc.dayContentObject = gameObject.GetComponent<DayContentObjectContral>();
			sbc.dayId = dayId;
			sbc.studyType = studyType;
			go.GetComponent<GrowUpAnimation>().PlayAnim();
			
			// Waits 0.2 seconds between buttons, so each one grows in after the one before.
			yield return new WaitForSeconds(0.2f);
		}
		yield return null;
	}
	
	public void HideHelp(){
		helpButton.GetComponent<PlayAnimQueue>().PlayQueue();
	}
	
	public void HideCache(){
		cacheButton.GetComponent<PlayAnimQueue>().PlayQueue();
	}
	
	public void OpenUpdateWindow(){
		if(updateWindow != null){
			Destroy (updateWindow);
		}
		// Destroying first keeps at most one update window as a child of this window.
		updateWindow = (GameObject) Instantiate(updateWindowPrefab);
		updateWindow.transform.parent = transform;
		updateWindow.transform.localPosition = Vector3.zero;
		updateWindow.transform.localScale  = Vector3.one;
	}
	
	public void OpenUpdateWindowWithExperience(ExperienceButtonContral.ExperienceType experienceType,string characterId){
		if(updateWindowWithExperience!=null){
			Destroy(updateWindowWithExperience);
		}
		updateWindowWithExperience = (GameObject) Instantiate(updateWindowWithExperiencePrefab);
		updateWindowWithExperience.transform.parent = transform;
		updateWindowWithExperience.transform.localPosition = Vector3.zero;
		updateWindowWithExperience.transform.localScale = Vector3.one;
		
		// Passes the experience type and character id to the first ExperienceButtonContral found
		// in the new window.
		updateWindowWithExperience.GetComponentInChildren<ExperienceButtonContral>().experienceType = experienceType;
		updateWindowWithExperience.GetComponentInChildren<ExperienceButtonContral>().characterId = characterId;
	}
	
	
	public void OpenSituationFinishWindow(){
		if(situationFinishWindow != null){
			Destroy(situationFinishWindow);
		}
		situationFinishWindow = (GameObject) Instantiate(situationFinishWindowPrefab);
		situationFinishWindow.transform.parent = transform;
		situationFinishWindow.transform.localPosition = Vector3.zero;
		situationFinishWindow.transform.localScale  = Vector3.one;
	}
	
	public void OpenDialogWindow(){
		
		if(dialogWindow!=null){
			Destroy(dialogWindow);
		}
		dialogWindow = (GameObject) Instantiate(dialogWindowPrefab);
		dialogWindow.transform.parent = transform;
		dialogWindow.transform.localPosition = Vector3.zero;
		dialogWindow.transform.localScale = Vector3.one;
	}
	
	private void InitHelpContent(GameObject go){
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	
	public enum StudyType{learn,review,preview,character};
}
