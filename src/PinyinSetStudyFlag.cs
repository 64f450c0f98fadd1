using UnityEngine;

public class PinyinSetStudyFlag : MonoBehaviour {

    // Use this for initialization
	void Start () {
        StudentInfoManager sm = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        // A FinishTime of null or "0" counts as not finished. The flag is set only when the task's
        // day matches the day being studied.
        if (sm.PinyinStudyTask.FinishTime == null || sm.PinyinStudyTask.FinishTime.Equals("0"))
        {
            object o = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWPINYINDAY);
            if (o != null)
            {
                PinyinDay pd = o as PinyinDay;
                if (sm.PinyinStudyTask.DayId.Equals(pd.Id))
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
