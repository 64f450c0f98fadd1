/*
 * Measures the seconds since timeFlag. Once they reach restTimeConfig, it shows one rest window
 * under the MainCamera-tagged object, and after that window is destroyed the timer restarts.
 */
using UnityEngine;
using System.Collections;

public class TimeCenter : MonoBehaviour {
	public float timeFlag;
	public float restTime;
	public float restTimeConfig = 600;
	public StudentInfoManager studentInfoManager;
	public GameObject restWindowPrefab;
	public GameObject restWindow;
	public bool windowFlag;
	// Use this for initialization
	void Start () {
		timeFlag = Time.time;
		StartCoroutine("GetStudentInfoManager");
	}
	private IEnumerator GetStudentInfoManager ()
	{
		GameObject stuObj = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO);
		// Polls each frame until the student-info object is registered.
		while(stuObj == null){
			stuObj = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO);
			yield return null;
		}
		studentInfoManager = stuObj.GetComponent<StudentInfoManager>();
	}
	private void CheckRest(){
		// windowFlag stays true until CheckRestWindow sees that the window is gone, so only one
		// rest window exists at a time. If no main camera is found, the check simply repeats on
		// the next frame.
		if(restWindow == null&&restTime>=restTimeConfig&&windowFlag == false){
			GameObject obj = GameObject.FindGameObjectWithTag("MainCamera");
			if(obj != null){
				restWindow = GameObject.Instantiate(restWindowPrefab)as GameObject;
				restWindow.transform.parent = obj.transform;
				restWindow.transform.localPosition= Vector3.zero;
				restWindow.transform.localScale = Vector3.one;
				windowFlag = true;
				StartCoroutine("CheckRestWindow");
			}
		}

	}
	private IEnumerator CheckRestWindow (){
		while(restWindow!=null){
			yield return null;
		}
		timeFlag = Time.time;
		windowFlag = false;
	}
	// Update is called once per frame
	void Update () {
		restTime = Time.time-timeFlag;
		if(studentInfoManager != null&&studentInfoManager.IsLoginWithOutLogin){
			// The limit comes from the student's StudyTime in minutes, so "20" gives 1200 s. While
			// logged out, the last value stays in place (600 s by default).
			restTimeConfig = (float.Parse(studentInfoManager.StudentConfig.StudyTime)*60);
		}
		CheckRest();
	}
}
