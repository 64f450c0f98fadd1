/*
 * Holds the logged-in student's state: VIP flag, study day and stage, services, tasks, statistics
 * timestamps, character lists and day stars. Several getters open the login window and return
 * null, false or 0 when nobody is logged in. The "WithOut" variants read the same flags without
 * that side effect, and no setter checks login. Start triggers AutoLogin, and Logout clears the
 * flag and most cached data. The day-stars table is loaded lazily through dataRequestAPIImp, and
 * RefreshDayStars receives the server's reply.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Collections;
public class StudentInfoManager : MonoBehaviour {
	private Student student;
	private bool isLogin;
	private bool isVIP;
	private int studyDay;
	private int studyStage;
	public List<string> learningList;
	public List<string> learnedList;
	public List<string> rejectList;
	public GameObject loginWindow;
	public GameObject window;
	public DataRequestAPIImp dataRequestAPIImp;
	public void Logout(){
		isLogin = false;
		isVIP = false;
		studyDay = 0;
		studyStage = 0;
		learningList = null;
		learnedList = null;
		rejectList = null;
		studentServiceList = null;
		tableTimestampList = null;
		studyTask = null;
		pinyinStudyTask = null;
		studentConfig = null;
		characterAmount = null;
		characterStatisticsTimeStamp = null;
		abilityStatisticsTimeStamp = null;
		dayStars = null;
	}
	/// <summary>
	/// Replaces any open login window with a fresh one parented to the MainCamera-tagged object,
	/// starting at zero scale, and returns it.
	/// </summary>
	public GameObject ShowLoginWindow(){
		if (window != null) {
			GameObject.Destroy(window);
		}
		GameObject obj = GameObject.FindGameObjectWithTag("MainCamera");
		window = GameObject.Instantiate(loginWindow)as GameObject;
		window.transform.parent = obj.transform;
		window.transform.localScale = Vector3.zero;
		window.transform.localPosition = Vector3.zero;
		window.GetComponent<LoginWindowContral>().Show();
		return window;
	}
	public GameObject ShowLoginWindowWithSidAndDeleteSid(string sid){
		// Logs out first, so cached data from the previous session is dropped before the window is
		// opened with the given sid.
		Logout ();
		if (window != null) {
			GameObject.Destroy(window);
		}
		GameObject obj = GameObject.FindGameObjectWithTag("MainCamera");
		window = GameObject.Instantiate(loginWindow)as GameObject;
		window.transform.parent = obj.transform;
		window.transform.localScale = Vector3.zero;
		window.transform.localPosition = Vector3.zero;
		window.GetComponent<LoginWindowContral>().ShowNowSidAndDeleteSid(sid);
		return window;
	}
	/// <summary>
	/// Uses the same window setup as ShowLoginWindow, but starts an automatic login and returns
	/// nothing.
	/// </summary>
	public void AutoLogin(){
		if (window != null) {
			GameObject.Destroy(window);
		}
		GameObject obj = GameObject.FindGameObjectWithTag("MainCamera");
		window = GameObject.Instantiate(loginWindow)as GameObject;
		window.transform.parent = obj.transform;
		window.transform.localScale = Vector3.zero;
		window.transform.localPosition = Vector3.zero;
		window.GetComponent<LoginWindowContral>().LoginAuto();
	}
	public Student Student {
		get {
			// Reading this while logged out opens a new login window on every read and yields
			// null.
			if(!isLogin){
				ShowLoginWindow();
				return null;
			}
			return student;
		}
		set {
			student = value;
		}
	}
	public StudentConfig StudentConfig{
		get {
			if(!isLogin){
				ShowLoginWindow();
				return null;

			}
			return studentConfig;
		}
		set {
			studentConfig = value;
		}
	}

	public bool IsLogin {
		get {
			if (!isLogin) {
						ShowLoginWindow ();
						return isLogin;
		}
			return isLogin;
		}
		set {
			isLogin = value;
		}
	}
	/// <summary>
	/// Reads and writes the login flag without opening the login window, for polling code such as
	/// TimeCenter.
	/// </summary>
	public bool IsLoginWithOutLogin{
		get{
			return isLogin;
		}
		set{
			isLogin = value;
		}
	}
	public bool IsVIP {
		get {
			if (!isLogin) {
				ShowLoginWindow ();
				return false;

			}
			return isVIP;
		}
		set {
			isVIP = value;
		}
	}

	public bool IsVIPWithOutLog {
		get {
			if (!isLogin) {
				return false;				
			}
			return isVIP;
		}
		set {
			isVIP = value;
		}
	}

	public int StudyDay {
		get {
			if (!isLogin) {
				ShowLoginWindow ();
				return 0;
			}
			return studyDay;
		}
		set {
			studyDay = value;
		}
	}

	public int StudyStage {
		get {
			if (!isLogin) {
				ShowLoginWindow ();
				return 0;
			}
			return studyStage;
		}
		set {
			studyStage = value;
		}
	}

	private List<StudentService> studentServiceList;

	public List<StudentService> StudentServiceList {
		get {
			return studentServiceList;
		}
		set {
			// For a non-null list, VIP becomes true when any service has IsEffect "1" and matches
			// both the product code and the VIP service code. A list with no match leaves the
			// earlier VIP value in place.
			if(value!=null){
			foreach(StudentService ss in value){
				if(ss.IsEffect.Equals("1")&&ss.ProductId.Equals(GlobalStaticParameter.GLOBAL_PRODUCTCODE)&&ss.ServiceId.Equals(GlobalStaticParameter.GLOBAL_PRODUCT_VIPCODE)){
					// Goes through the IsVIP setter, which has no login check.
					IsVIP = true;
				}
			}
				studentServiceList = value;
			}else{
				studentServiceList = null;
				IsVIP = false;
			}
		}
	}

	/// <summary>
	/// Matches on ServiceId alone, whatever the service's IsEffect or ProductId; a null or empty
	/// list gives false.
	/// </summary>
	public bool isBoughtServiceByName(string serviceCode){
		if(studentServiceList == null){
			return false;
		}
		if(studentServiceList!=null&&studentServiceList.Count==0){
			return false;
		}
		foreach(StudentService ss in studentServiceList){
			if(ss.ServiceId.Equals(serviceCode)){
				return true;
			}
		}
		return false;
	}

	private List<TableTimestamp> tableTimestampList;

	public List<TableTimestamp> TableTimestampList {
		get {
			if (!isLogin) {
				ShowLoginWindow ();
				return null;
			}
			return tableTimestampList;
		}
		set {
			tableTimestampList = value;
		}
	}
	private StudyTask studyTask;

	public StudyTask StudyTask {
		get {
			return studyTask;
		}
		set {
			studyTask = value;
		}
	}
	private PinyinStudyTask pinyinStudyTask;

	public PinyinStudyTask PinyinStudyTask {
		get {
			return pinyinStudyTask;
		}
		set {
			pinyinStudyTask = value;
		}
	}
	private CharacterStatisticTimestamp characterStatisticsTimeStamp;

	public CharacterStatisticTimestamp CharacterStatisticsTimeStamp {
		get {
			return characterStatisticsTimeStamp;
		}
		set {
			characterStatisticsTimeStamp = value;
		}
	}
	private AbilityStatisticTimestamp abilityStatisticsTimeStamp;

	public AbilityStatisticTimestamp AbilityStatisticsTimeStamp {
		get {
			return abilityStatisticsTimeStamp;
		}
		set {
			abilityStatisticsTimeStamp = value;
		}
	}
	private StudentConfig studentConfig;

	private CharacterAmount characterAmount;

	public CharacterAmount CharacterAmount {
		get {
			return characterAmount;
		}
		set {
			characterAmount = value;
			// Learning, Learned and Reject are each '|'-separated lists, and each entry keeps only
			// the part before ':'. For example, "12:3|45:1" becomes ["12", "45"]. A null field
			// yields an empty list, and all three lists are rebuilt on every assignment.
			string[] learning = null;
			string[] learned = null;
			string[] reject = null;
			if(characterAmount.Learning!=null){
				learning = characterAmount.Learning.Split('|');
			}
			if(characterAmount.Learned!=null){
				learned = characterAmount.Learned.Split('|');
			}
			if(characterAmount.Reject!=null){
				reject = characterAmount.Reject.Split('|');
			}
			learningList = new List<string>();
			learnedList = new List<string>();
			rejectList = new List<string>();
			if(characterAmount.Learning!=null){
				foreach(string str in learning){
					learningList.Add(str.Split(':')[0]);
				}
			}
			if(characterAmount.Learned!=null){
				foreach(string str in learned){
					learnedList.Add(str.Split(':')[0]);
				}
			}
			if(characterAmount.Reject!=null){
				foreach(string str in reject){
					rejectList.Add(str.Split(':')[0]);
				}
			}
		}
	}
	private Hashtable dayStars;

	public Hashtable DayStars {
		get {
			// A missing table starts a request and returns null for now; later reads return the
			// table once RefreshDayStars has filled it.
			if(dayStars==null){
				GetDayStars();
				return null;
			}
			return dayStars;
		}
		set {
			dayStars = value;
		}
	}
	public void SubmitDayStars(string dayId,int starCount){
		// The reply also goes to RefreshDayStars, so the stored table is replaced by the server's
		// updated copy.
		StartCoroutine(dataRequestAPIImp.addDayStars(this.gameObject,dayId,starCount,"RefreshDayStars"));
	}
	public void GetDayStars(){
		StartCoroutine(dataRequestAPIImp.getDayStars(this.gameObject,"RefreshDayStars"));
	}
	private void RefreshDayStars(System.Collections.Hashtable ret){
		ServerMessage message = ret["message"]as ServerMessage;
		// A code of "1" marks success; any other reply leaves the current table untouched.
		if(message.Code.Equals("1")){
			DayStarsRemote info = ret["info"]as DayStarsRemote;
			InitDayStars(info);
		}else{
				return;
			
		}
	}

	private void InitDayStars(DayStarsRemote remote){
		DayStars = SZUtil.GetDayStars(remote);
	}

	// Use this for initialization
	void Start () {
		// Login starts with this manager's first frame.
		AutoLogin();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
