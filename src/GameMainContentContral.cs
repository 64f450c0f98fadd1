/*
 * Shows totals over a student's ability statistics: game count, play time and answer accuracy.
 * ShowContent reuses a cached non-empty list; otherwise it queries remoteDataManager, passing its
 * own name as the callback, and stores and shows the list only when the call returns non-null.
 * Show sums every entry and writes the three labels.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameMainContentContral : MonoBehaviour {
	public UILabel gameCountLabel;
	public UILabel gameTimeLabel;
	public UILabel accuracyLabel;
	public RemoteDataManager remoteDataManager;
	
	public List<AbilityStatistics> abilityStatisticsList;

	void OnEnable () {
		// Show repaints the labels even when no list is present, so they read as zeros instead of
		// keeping old text.
		ShowContent();
		Show();
	}

	public void ShowContent(){
		if(this.abilityStatisticsList!=null && this.abilityStatisticsList.Count>0){
			Show();
			return;
		}
		StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        List<AbilityStatistics> abilityStatisticsList = remoteDataManager.QueryAbilityStatisticsList(studentInfoManager.Student.Sid,this.gameObject,"ShowContent");
		if(abilityStatisticsList!=null){
			this.abilityStatisticsList = abilityStatisticsList;
			Show();
		}
	}

	void Show(){
		int sumGameCount=0;
		float sumGameTime = 0;
		int sumRight=0;
		int sumAnswer = 0;
		if(abilityStatisticsList!=null && abilityStatisticsList.Count>0){
			foreach(AbilityStatistics one in abilityStatisticsList){
				sumGameCount += one.GameCount;
				sumGameTime += one.GameTime;
				sumRight += one.RightCount;
				sumAnswer += one.AnswerCount;
			}
		}

		int accuracy = 0;
		// Accuracy is the right-to-answered ratio rounded up to a whole percent: 7 right of 9
		// gives 77.8, shown as 78%. With no answers, or none right, it stays 0.
		if(sumAnswer!=0 && sumRight !=0){
			accuracy= Mathf.CeilToInt(float.Parse(sumRight.ToString()) / float.Parse (sumAnswer.ToString() ) *100);
		}
		
		accuracyLabel.text = accuracy.ToString() + "%";
		gameCountLabel.text = sumGameCount.ToString();
		Debug.Log(sumGameTime);
		// Game time is summed as a float and rounded up to a whole number before Util formats it.
		gameTimeLabel.text = Util.ChangeSecondShow(Mathf.CeilToInt(sumGameTime));
	}

	
	void Start () {	
		
	}
	

	void Update () {
	
	}
}
