/*
 * Displays one day in the day list and opens its content. Setting Day fills the number labels and
 * sets the star fill from the student's DayStars score for that day. It also picks a background
 * sprite by comparing the day's Sort with the study task's DayId. ShowDayContent opens a dialog on
 * the parent DayListObjectContral for a day ahead of the task, or for the current day when it has
 * no TodayTask. Otherwise it instantiates the day-content prefab under the main camera found in
 * Start.
 */
using UnityEngine;
using System.Collections;

public class DayButtonContral : MonoBehaviour {
	
	public UILabel num;
	public UILabel hanNum;
	public UISprite background;
	public GameObject dayContentPrefab;
	public UISprite starSprite;
	
	private Day day;
	public Day Day{
		get{
			return day;
		}
		set{
			day = value;
			num.text = day.Sort;
			hanNum.text = Util.CmycurD(double.Parse(day.Sort));
			
			
			StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();  
			

			
			System.Collections.Hashtable hash = studentInfoManager.DayStars;
			if(hash==null){
				starSprite.fillAmount = 0f;
			}else{
				if(hash.ContainsKey(day.Id)){
					// Score bands: below 100 gives 0.3, 100 to 199 gives 0.6, and 200 or more
					// fills completely; for example, 150 gives 0.6. A missing id or a null table
					// gives 0.
					if(((int)hash[day.Id])<100){
						starSprite.fillAmount = 0.3f;
					}else if(((int)hash[day.Id])>=100 && ((int)hash[day.Id])<200){
						starSprite.fillAmount = 0.6f;
					}else if(((int)hash[day.Id])>=200){
						starSprite.fillAmount = 1f;
					}else{
						starSprite.fillAmount = 0f;
					}
				}else{
					starSprite.fillAmount = 0f;
				}
			}
			
			
			//dayid大于当前学习的天
			if(int.Parse(day.Sort)>int.Parse(studentInfoManager.StudyTask.DayId)){
				background.spriteName = "天列表-未学的天";
			}else if(int.Parse(day.Sort)<int.Parse(studentInfoManager.StudyTask.DayId)){
				background.spriteName = "天列表-已经学的天";
			}else if(int.Parse(day.Sort)==int.Parse(studentInfoManager.StudyTask.DayId)){
				background.spriteName = "天列表-正在学的天";
			}else{
				background.spriteName = "天列表-未学的天";
			}
		}
	}
	
	public GameObject mainCamera;
	// Use this for initialization
	void Start () {
		mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
	}

	
	public void ShowDayContent(){
		StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();  
		// A day whose Id is past the task's DayId opens a dialog instead of its content.
		if(int.Parse(studentInfoManager.StudyTask.DayId) < int.Parse(day.Id)){
			GetComponentInParent<DayListObjectContral>().OpenDialogWindow();
			return;
		}else if(int.Parse(studentInfoManager.StudyTask.DayId) == int.Parse(day.Id)){
			if(studentInfoManager.StudyTask.TodayTask == null || studentInfoManager.StudyTask.TodayTask == string.Empty ){
				GetComponentInParent<DayListObjectContral>().OpenStudyFinishDialogWindow();
				return;
			}
		}
		
		
		GameObject obj = (GameObject) Instantiate(dayContentPrefab);
		obj.transform.parent = mainCamera.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		
		obj.GetComponent<DayContentObjectContral>().dayId = day.Id;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
