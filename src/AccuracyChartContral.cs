/*
 * Shows six accuracy percentages, for ability answers and for character scores, each over the last
 * week, the last month and all time. On enable it requests combined statistics once, naming
 * InitData as the method to receive them. InitData sums answer and right counts into nested day
 * ranges, and InitChart turns the sums into percentages. Each percentage is shown by a counting
 * coroutine on its own label. Later enables reuse the stored statistics and counters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AccuracyChartContral : MonoBehaviour {
	public UILabel characterWeek;
	public UILabel characterMonth;
	public UILabel characterTMonth;
	public UILabel abilityWeek;
	public UILabel abilityMonth;
	public UILabel abilityTMonth;

	public DataRequestAPIImp dataRequestAPIImp;
	public AbilityAndCharacterStatistics abilityAndCharacterStatistics;
	/// <summary>
	/// Whole-number percentages computed by InitChart from the counters below.
	/// </summary>
	public int cWeekAccuracy;
	public int cMonthAccuracy;
	public int cTMonthAccuracy;
	public int aWeekAccuracy;	
	public int aMonthAccuracy;
	public int aTMonthAccuracy;
	
	/// <summary>
	/// Totals summed by InitData; they are kept so InitChart can run again on a later enable
	/// without a new request.
	/// </summary>
	public float abilityWeekCount=0;
	public float abilityWeekRightCount=0;
	public float abilityMonthCount=0;
	public float abilityMonthRightCount=0;
	public float abilityTMonthCount=0;
	public float abilityTMonthRightCount=0;
	public float characterWeekCount=0;
	public float characterWeekRightCount=0;
	public float characterMonthCount=0;
	public float characterMonthRightCount=0;
	public float characterTMonthCount=0;
	public float characterTMonthRightCount=0;

	void OnEnable ()
	{
		Show ();
	}

	private void Show()
	{
		// A request is made only while no statistics are stored; after that, the existing sums are
		// redrawn.
		if(abilityAndCharacterStatistics==null)
		{
			//获取总体统计数据
			StartCoroutine(dataRequestAPIImp.getGameAndCharacterStatistics(this.gameObject,"InitData"));
		}
		else
		{
			InitChart();
		}
	}

	IEnumerator IncreaseCount(UILabel label,int to)
	{
		int now=0;
		label.text=now.ToString()+"%";
		while(now<to)
		{
			// CeilToInt rounds any frame time under one second up to 1, so the label rises by one
			// per frame until it reaches the target, then shows the exact value.
			now+=Mathf.CeilToInt(Time.deltaTime);
			label.text=now.ToString()+"%";
			yield return null;
		}
		label.text=to.ToString()+"%";
		yield return null;
	}

	private void InitData(Hashtable ret)
	{
		ServerMessage message = ret["message"] as ServerMessage;
		// Only code "1" is handled; any other code leaves the counters and labels as they were.
		if (!message.Code.Equals("1"))
		{
		}
		else
		{
			abilityAndCharacterStatistics = ret["info"] as AbilityAndCharacterStatistics;
			StudentInfoManager studentInfoManager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
			
			// Appending seven zeros multiplies the time by ten million, turning seconds into
			// TimeSpan ticks of 100 nanoseconds.
			System.TimeSpan nowTime=new System.TimeSpan(long.Parse(abilityAndCharacterStatistics.NowTime.ToString()+"0000000"));
			System.TimeSpan createTime;
			int dayValue;
			
			//本周 ，能力
			abilityWeekCount=0;
			abilityWeekRightCount=0;
			//月 ，能力
			abilityMonthCount=0;
			abilityMonthRightCount=0;
			//全部 ，能力
			abilityTMonthCount=0;
			abilityTMonthRightCount=0;
			if(abilityAndCharacterStatistics.AbilityStatisticsWithDayList!=null)
			{
				foreach(AbilityStatisticsWithDay abilityStatisticsWithDay in abilityAndCharacterStatistics.AbilityStatisticsWithDayList)
				{
					createTime=new System.TimeSpan(long.Parse(abilityStatisticsWithDay.CreateTime.ToString()+"0000000"));
					// Whole days between the entry and now; for example, an entry 8 days and 3
					// hours old gives 8.
					dayValue=nowTime.Subtract(createTime).Days;
					
					// Ranges nest: an entry under 7 days old counts toward week, month and all
					// time; one 7 to 29 days old counts toward month and all time; anything else,
					// including a negative age, counts only toward all time.
					if(dayValue<7 && dayValue>=0)
					{
						abilityWeekCount+=abilityStatisticsWithDay.AnswerCount;
						abilityWeekRightCount+=abilityStatisticsWithDay.RightCount;
						
						abilityMonthCount+=abilityStatisticsWithDay.AnswerCount;
						abilityMonthRightCount+=abilityStatisticsWithDay.RightCount;
						
						abilityTMonthCount+=abilityStatisticsWithDay.AnswerCount;
						abilityTMonthRightCount+=abilityStatisticsWithDay.RightCount;
					}
					else if(dayValue<30 && dayValue>=7)
					{
						
						abilityMonthCount+=abilityStatisticsWithDay.AnswerCount;
						abilityMonthRightCount+=abilityStatisticsWithDay.RightCount;
						
						abilityTMonthCount+=abilityStatisticsWithDay.AnswerCount;
						abilityTMonthRightCount+=abilityStatisticsWithDay.RightCount;
					}
					else
					{
						
						abilityTMonthCount+=abilityStatisticsWithDay.AnswerCount;
						abilityTMonthRightCount+=abilityStatisticsWithDay.RightCount;
					}
				}
			}
			
			//本周 ，汉字
			characterWeekCount=0;
			characterWeekRightCount=0;
			
			//月 ，汉字
			characterMonthCount=0;
			characterMonthRightCount=0;
			
			//全部 ，汉字
			characterTMonthCount=0;
			characterTMonthRightCount=0;
			
			if(abilityAndCharacterStatistics.CharacterStatisticsWithDayList!=null)
			{
				foreach(CharacterStatisticsWithDay characterStatisticsWithDay in abilityAndCharacterStatistics.CharacterStatisticsWithDayList)
				{
					createTime=new System.TimeSpan(long.Parse(characterStatisticsWithDay.CreateTime.ToString()+"0000000"));
					dayValue=nowTime.Subtract(createTime).Days;
					
					if(dayValue<7 && dayValue>=0)
					{
						// Each character entry counts as 100 possible points with its Score as the
						// earned points, so the result is the average score; scores of 80 and 90
						// give 170 of 200, which is 85%.
						characterWeekCount+=100;
						characterWeekRightCount+=characterStatisticsWithDay.Score;
						
						characterMonthCount+=100;
						characterMonthRightCount+=characterStatisticsWithDay.Score;
						
						characterTMonthCount+=100;
						characterTMonthRightCount+=characterStatisticsWithDay.Score;
					}
					else if(dayValue<30 && dayValue>=7)
					{
					
						characterMonthCount+=100;
						characterMonthRightCount+=characterStatisticsWithDay.Score;
						
						characterTMonthCount+=100;
						characterTMonthRightCount+=characterStatisticsWithDay.Score;
					}
					else
					{
						characterTMonthCount+=100;
						characterTMonthRightCount+=characterStatisticsWithDay.Score;
					}
				}
			}

			InitChart();
		}
	}

	private void InitChart()
	{
		// A zero numerator gives 0 without dividing, so an empty range shows 0%. Otherwise the
		// ratio is rounded up; for example, 7 right of 9 answers gives 77.8, shown as 78.
		if(characterWeekRightCount==0)
			cWeekAccuracy=0;
		else
			cWeekAccuracy=Mathf.CeilToInt(characterWeekRightCount*100/characterWeekCount);

		if(characterMonthRightCount==0)
			cMonthAccuracy=0;
		else
			cMonthAccuracy=Mathf.CeilToInt(characterMonthRightCount*100/characterMonthCount);

		if(characterTMonthRightCount==0)
			cTMonthAccuracy=0;
		else
			cTMonthAccuracy=Mathf.CeilToInt(characterTMonthRightCount*100/characterTMonthCount);

		if(abilityWeekRightCount==0)
			aWeekAccuracy=0;
		else
			aWeekAccuracy=Mathf.CeilToInt(abilityWeekRightCount*100/abilityWeekCount);

		if(abilityMonthRightCount==0)
			aMonthAccuracy=0;
		else
			aMonthAccuracy=Mathf.CeilToInt(abilityMonthRightCount*100/abilityMonthCount);

		if(abilityTMonthRightCount==0)
			aTMonthAccuracy=0;
		else
			aTMonthAccuracy=Mathf.CeilToInt(abilityTMonthRightCount*100/abilityTMonthCount);

		// The six counters run at once, each on its own label.
		StartCoroutine(IncreaseCount(characterWeek,cWeekAccuracy));
		StartCoroutine(IncreaseCount(characterMonth,cMonthAccuracy));
		StartCoroutine(IncreaseCount(characterTMonth,cTMonthAccuracy));
		StartCoroutine(IncreaseCount(abilityWeek,aWeekAccuracy));
		StartCoroutine(IncreaseCount(abilityMonth,aMonthAccuracy));
		StartCoroutine(IncreaseCount(abilityTMonth,aTMonthAccuracy));
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
