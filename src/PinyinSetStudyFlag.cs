/*
 * Runs once at Start. It sets the global "PinyinStudied" flag to 1 only when the student's pinyin
 * study task is unfinished and its DayId matches the Id of the day stored globally. In every other
 * case it sets the flag to null.
 */
using UnityEngine;

public class PinyinSetStudyFlag : MonoBehaviour {

    // Use this for initialization
	void Start () {
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        // A FinishTime of null or "0" counts as unfinished. Example: FinishTime "0" and a DayId
        // equal to the day's Id gives 1.
        if (studentInfoManager.PinyinStudyTask.FinishTime == null || studentInfoManager.PinyinStudyTask.FinishTime.Equals("0"))
        {
            object nowDay = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWPINYINDAY);
            if (nowDay != null)
            {
                PinyinDay pinyinDay = nowDay as PinyinDay;
                if (studentInfoManager.PinyinStudyTask.DayId.Equals(pinyinDay.Id))
                {
                    GlobalParameterDict.setValue("PinyinStudied", 1);
                }
                else
                {
                    GlobalParameterDict.setValue("PinyinStudied", null);
                }
            }
            else
            {
                GlobalParameterDict.setValue("PinyinStudied", null);
            }
        }
        else
        {
            GlobalParameterDict.setValue("PinyinStudied", null);
        }
	}

	// Update is called once per frame
	void Update () {
	
	}
}
