/*
 * Builds a two-bar chart comparing how many characters the student has learned with how many reach
 * an understanding threshold. InitContent sets the axis labels, derives the y scale from the
 * learned count, and either redraws cached values or adds the learned bar and fetches character
 * statistics. GetCharacterStatistic, which passes its own name as the callback, counts statistics
 * scoring 200 or more, adds that second bar and draws the chart.
 */
using UnityEngine;
using System.Collections.Generic;

public class ProficientChartContral : ChartContral {
	public DataRequestAPIImp dataRequestAPIImp;
	public RemoteDataManager remoteDataManager;
	
	public override void InitContent(){
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		xLine.scaleTextList = new List<string>();
		xLine.scaleTextList.Add("已学");
		xLine.scaleTextList.Add("理解");

		yLine.scaleTextList = new List<string>();
        // The y axis tops out near twice the learned count, capped at 900, in six equal steps: 40
        // learned gives 80, steps of 14 and labels 14 to 84. With nothing learned, every label is
        // 0.
        float lineNum = studentInfoManager.learnedList.Count * 2;
        if (lineNum > 900)
        {
            lineNum = 900;
        }
        int singleNum = Mathf.CeilToInt(lineNum / 6);
		for(int i=1;i<=6;i++){
			yLine.scaleTextList.Add((i*singleNum).ToString());
		}
		xLine.Show();
		yLine.Show();

		// A non-empty valueList is redrawn as is, without fetching again.
		if(valueList!=null&&valueList.Count>0){
			InitChart();
		}else{
			valueList = new List<ChartValue>();
			ChartValue chartValue = new ChartValue();
			chartValue.xValue = "已学";
			chartValue.yValue = studentInfoManager.learnedList.Count.ToString();
            chartValue.color = new Color(245f / 255f, 92f / 255f, 20f / 255f, 1f);
            valueList.Add(chartValue);
			
			GetCharacterStatistic();
		}	
	}

	float getCharacterStatisticsNum(CharacterStatistics obj){
		float rightNum =0;
		if(obj.RightCount == 0 || obj.AnswerCount == 0){
			rightNum = 0;
		}else{
			rightNum = float.Parse(obj.RightCount.ToString()) / float.Parse(obj.AnswerCount.ToString());
		}
		// Accuracy weighs 100 and each study 30: 4 right of 5 with 4 studies gives 80 + 120 = 200,
		// which just reaches the threshold of 200.
		float num = Mathf.Ceil(rightNum*100 + obj.StudyCount * 30);
		Debug.Log(num);
		return num;
	}

	void GetCharacterStatistic(){
		StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        List<CharacterStatistics> characterStatisticsList = remoteDataManager.QueryCharacterStatisticsList(studentInfoManager.Student.Sid, this.gameObject, "GetCharacterStatistic");
        if (characterStatisticsList != null)
        {
            int count = 0;
            foreach (CharacterStatistics one in characterStatisticsList)
            {
                if (getCharacterStatisticsNum(one) >= 200)
                {
                    count++;
                }
            }
            Debug.Log(count);
            ChartValue chartValue = new ChartValue();
            chartValue.xValue = "理解";
            chartValue.yValue = count.ToString();
            chartValue.color = new Color(51f / 255f, 199f / 255f, 253f / 255f, 1);
            // The second bar is appended after the learned bar, so the bar order matches the x
            // labels.
            valueList.Add(chartValue);
			InitChart();
		}        
	}

	void Start () {
	}

	void Update () {
	}
}
