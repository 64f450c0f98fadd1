/*
 * Sets the global "CharacterStudied" flag on start. It becomes 1 only when the student's study
 * state is "0" and the stored current day's DayId equals the study task's DayId. Every other path
 * stores null.
 */
using UnityEngine;

public class CharacterSetStudyFlag : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		//如果学生 未学习 那么开启 字诊断
		if(studentInfoManager.StudyTask.StudyState.Equals("0")){
			object nowDay = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWDAY);
			
			if(nowDay!=null){
				DayContent dayContent = nowDay as DayContent;
				if(studentInfoManager.StudyTask.DayId.Equals(dayContent.DayId)){
					// DayContentObjectContral reads this flag to decide whether to send a
					// study-task update.
					GlobalParameterDict.setValue("CharacterStudied",1);
				}else{
					GlobalParameterDict.setValue("CharacterStudied",null);
				}
			}else{
				GlobalParameterDict.setValue("CharacterStudied",null);
			}
		}else{
			GlobalParameterDict.setValue("CharacterStudied",null);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
