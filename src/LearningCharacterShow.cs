/*
 * Fills a label with the characters the student is learning, each looked up by code in DBManager
 * and joined with a separator mark. When the learning list yields nothing, it shows up to the last
 * five entries of the learned list instead, newest first. The text is rebuilt every time the
 * object is enabled.
 */
using UnityEngine;

public class LearningCharacterShow : MonoBehaviour {
	public UILabel label;

	void Start () {
		if(label == null){
			label = this.GetComponent<UILabel>();
		}
	}

	void OnEnable(){
		// OnEnable can run before Start, so the label is resolved here as well.
		if(label == null){
			label = this.GetComponent<UILabel>();
		}
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		DBManager dbManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER).GetComponent<DBManager>();
		string str = string.Empty;
		foreach(string code in studentInfoManager.learningList){
			if(code!=null && !code.Equals(string.Empty) ){
                DictCharacter dictCharacter = dbManager.FindDictCharacterByKey(code, "1");
				// The first entry is added without the separator, so the text has no leading mark.
				if(str.Equals(string.Empty)){
                    str += dictCharacter.Source;
				}else{
                    str = str + "、" + dictCharacter.Source;
				}
			}
		}
		if(str == string.Empty){
			// The start index is clamped at 0: with 8 learned codes the loop reads indexes 7 down
			// to 3, and with 3 codes it reads 2 down to 0.
			int startNum = studentInfoManager.learnedList.Count - 5;
			if(studentInfoManager.learnedList.Count - 5 <0){
				startNum = 0;
			}
			for(int i=studentInfoManager.learnedList.Count-1;i>=startNum;i--){
				string code = studentInfoManager.learnedList[i];
				if(code!=null && !code.Equals(string.Empty) ){
                    DictCharacter dictCharacter = dbManager.FindDictCharacterByKey(code, "1");
					if(str.Equals(string.Empty)){
                        str += dictCharacter.Source;
					}else{
                        str = str + "、" + dictCharacter.Source;
					}
				}
			}
		}
		label.text = str;
	}

	void Update () {
	
	}
}
