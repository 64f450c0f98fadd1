/*
 * Opens the cache-download window for 7 or 30 days, clears downloaded asset bundles, and shows an
 * upgrade window for students who are not VIP. Each download action first checks the student's VIP
 * flag and stops at the upgrade window when the flag is not set. The download window receives the
 * day count, a start day id, and the object and method to call when it closes, which are set on
 * this component.
 */
using UnityEngine;
using System.IO;

public class CacheDownContral : MonoBehaviour {

	//下载窗口的预制
	public GameObject downWindowPrefab;
	//父目标
	public GameObject parentTarget;
	//返回调用对象
	public GameObject closeTarget;
	//返回调用方法
	public string closeMethod;
	//更新窗口
	public GameObject updateWindowPrefab;
	public GameObject updateWindow;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Builds the download window under parentTarget, or under the object tagged MainCamera when
	/// none is set, and passes it the day count and the close callback.
	/// </summary>
	private void InitWindow(int num)
	{
		if(parentTarget==null)
		{
			parentTarget=GameObject.FindGameObjectWithTag("MainCamera");
		}
		GameObject obj=(GameObject)Instantiate(downWindowPrefab);
		obj.transform.parent=parentTarget.transform;
		obj.transform.localPosition=Vector3.zero;
		obj.transform.localScale=Vector3.one;
		obj.GetComponent<DownloadCachesWindowContral>().DownNum=num;
		obj.GetComponent<DownloadCachesWindowContral>().closeTarget=closeTarget;
		obj.GetComponent<DownloadCachesWindowContral>().closeMethod=closeMethod;
		Util.AddDepth(obj,200);
	}

	/// <summary>
	/// Builds the same window and also passes the day id the download starts from.
	/// </summary>
	private void InitWindowByDayId(int num,string dayId)
	{
		if(parentTarget==null)
		{
			parentTarget=GameObject.FindGameObjectWithTag("MainCamera");
		}
		GameObject obj=(GameObject)Instantiate(downWindowPrefab);
		obj.transform.parent=parentTarget.transform;
		obj.transform.localPosition=Vector3.zero;
		obj.transform.localScale=Vector3.one;
		obj.GetComponent<DownloadCachesWindowContral>().DownNum=num;
		obj.GetComponent<DownloadCachesWindowContral>().closeTarget=closeTarget;
		obj.GetComponent<DownloadCachesWindowContral>().closeMethod=closeMethod;
		obj.GetComponent<DownloadCachesWindowContral>().dayId=dayId;
		Util.AddDepth(obj,200);
	}

	public void DownWeekByDayId()
	{
		StudentInfoManager studentInfoManager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		if(!studentInfoManager.IsVIP)
		{
			OpenUpdateWindow();
			return;
		}
		// The day id comes from the nearest DayContentObjectContral above this object; without
		// one, nothing opens.
		if (this.GetComponentInParent<DayContentObjectContral>() != null) {
			InitWindowByDayId(7, this.GetComponentInParent<DayContentObjectContral>().dayId);
		}	

	}

	public void DownWeek()
	{
		StudentInfoManager studentInfoManager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		if(!studentInfoManager.IsVIP)
		{
			OpenUpdateWindow();
			return;
		}
		// Week and month downloads start from the student's current study task day.
		InitWindowByDayId(7,studentInfoManager.StudyTask.DayId);
	}

	public void DownMonth()
	{
		StudentInfoManager studentInfoManager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		if(!studentInfoManager.IsVIP)
		{
			OpenUpdateWindow();
			return;
		}
		InitWindowByDayId(30,studentInfoManager.StudyTask.DayId);
	}

	public void ClearDown()
	{
		DBManager dbManager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER).GetComponent<DBManager>();
		string dirPath=string.Empty;
		// System types "1" and "2" both use the temporary cache path; any other type uses the
		// persistent data path.
		if(Util.getSystemType().Equals("2"))
		{
			dirPath=Path.Combine(Application.temporaryCachePath,"AssetBundle");
			
		}
		else if (Util.getSystemType().Equals("1"))
		{
			dirPath=Path.Combine(Application.temporaryCachePath,"AssetBundle");
			
		}
		else
		{
			dirPath=Path.Combine(Application.persistentDataPath,"AssetBundle");
			
		}
		if(Directory.Exists(dirPath))
		{
			// A recursive delete removes every bundle under the folder, and the download log in
			// the database is then cleared as well.
			Directory.Delete(dirPath,true);
		}
		dbManager.DeleteAllDownLog();
		
		MessageCenter messageCenter=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).GetComponent<MessageCenter>();
		// Confirms the clearing with a one-second message.
		messageCenter.ShowMessage(1.0f,"缓存已清除");
	}

	public void OpenUpdateWindow()
	{
		// Destroying the previous window keeps at most one upgrade window open.
		if(updateWindow!=null)
		{
			Destroy(updateWindow);
		}
		GameObject camera = GameObject.FindGameObjectWithTag("MainCamera");
		
		updateWindow= (GameObject)Instantiate (updateWindowPrefab);
		updateWindow.transform.parent = camera.transform;
		updateWindow.transform.localPosition = Vector3.zero;
		updateWindow.transform.localScale = Vector3.one;
	}

	// Update is called once per frame
	void Update () {
	
	}
}
