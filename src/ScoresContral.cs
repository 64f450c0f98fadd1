/*
 * Keeps a round's answer count, right count and answer time, and turns them into a score and
 * stars. `StartCountTime` and then `AddAnswerTime` must run before a calculate call so the time is
 * measured. A calculation resets the counters, clears earlier flying stars, adds the new stars to
 * `gameStars`, and animates the score label counting up while physics stars fly from `starSprite`.
 * The callback variant notifies a target after the last star. The window methods later show
 * `gameStars`, submit statistics and reset `gameStars` to zero.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ScoresContral : MonoBehaviour {
	public GameObject starPrefab;
	public GameObject scoresWindowPrefab;
	public GameObject starSprite;
	public List<GameObject> stars;
	public UILabel scoreLabel;
	public int gameStars;
	/// <summary>
	/// Time in seconds used in the time part of the score: answering in exactly this time earns 50
	/// points from that part.
	/// </summary>
	public float fullScoreTime = 30f;
	public GameObject target;
	public string callMethod;
	public AudioClip starSound;
	
	private int nowScore = 0;
	
	//统计数据
	private float answerCount = 0f;
	private float rightCount = 0f;
	private float answerTime = 0f;
	private float answerStartTime = 0f;

	//动画数据
	private float time;
	private int step = 0;
	private float aniTime = 0f;
	private int jisuanCount = 0;
	/// <summary>
	/// Star total passed to the window as its full mark; a value of 0 or less is replaced by 10
	/// when a window opens.
	/// </summary>
	public float fullStar = 0f;

	// Use this for initialization
	void Start () {
		// The label must hold an integer, because `AddScoreTo` parses it to find the starting
		// value.
		scoreLabel.text = "0";
	}
	
	public void ShowScoresWindow(){
		GameObject cameraObj = GameObject.FindGameObjectWithTag("MainCamera");
		GameObject gameObj = (GameObject)Instantiate(scoresWindowPrefab);
		gameObj.transform.parent = cameraObj.transform;
		gameObj.transform.localPosition = Vector3.zero;
		gameObj.transform.localScale = Vector3.one;
		// An unset full mark becomes 10, so the window's thresholds become 7 for two stars and 10
		// for three.
		if(fullStar <= 0)
		{
			fullStar = 10;
		}
		gameObj.GetComponent<ScoresWindowContral>().fullNum = fullStar;
		gameObj.GetComponent<ScoresWindowContral>().num = gameStars;
		// The window reports back to the `MiniGameMainContral` above this object by calling its
		// `NextGame`.
		gameObj.GetComponent<ScoresWindowContral>().target = this.GetComponentInParent<MiniGameMainContral>().gameObject;
		gameObj.GetComponent<ScoresWindowContral>().method = "NextGame";
		StudentStatisticsManager manager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>();
		manager.SubmitAbilityStatistics();
		// Stars are submitted before `gameStars` is cleared, so the next game's total starts from
		// zero.
		gameStars = 0;
	}
	
	public void ShowScoresCharacterGameWindow(DayContent dayContent){
		GameObject cameraObj = GameObject.FindGameObjectWithTag("MainCamera");
		GameObject gameObj = (GameObject)Instantiate(scoresWindowPrefab);
		gameObj.transform.parent = cameraObj.transform;
		gameObj.transform.localPosition = Vector3.zero;
		gameObj.transform.localScale = Vector3.one;
		if(fullStar <= 0)
		{
			fullStar = 10;
		}
		gameObj.GetComponent<ScoresWindowContral>().fullNum = fullStar;
		gameObj.GetComponent<ScoresWindowContral>().num = gameStars;
		gameObj.GetComponent<ScoresWindowContral>().target = this.GetComponentInParent<studyCardStepContral>().gameObject;
		gameObj.GetComponent<ScoresWindowContral>().method = "Next";
		StudentInfoManager manager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		// The day's stars are submitted under the day's id before the earned stars are removed and
		// the total is reset.
		manager.SubmitDayStars(dayContent.DayId, gameStars);
		RemoveStars();
		gameStars = 0;
	}

	#region add stars
	//开始计算成绩
	public void StartCountTime(){
		answerStartTime = Time.time;
	}	
	
	//答题时间
	public void AddAnswerTime(){
		// Measures from the last `StartCountTime`, so it must be called after that to give a
		// positive time.
		answerTime = Time.time - answerStartTime;
	}
	
	//答题次数
	public void AddAnswerCount(){
		answerCount ++;
	}
	
	//回答正确
	public void AddRightCount(){
		rightCount ++;
	}
	
	//计算分数并增加奖励
	public void CalculateScores(){
		int scores = CalculateScoresCount();
		int count = 0;
		// Here a score above 100 earns stars (3). Anything else adds none.
		if(scores > 100){
			count = 3;
		}
		// Stars from the previous calculation are destroyed before the new ones are added.
		RemoveStars();
		gameStars += count;
		StartCoroutine(AddStarCount(count));
		StartCoroutine(AddScoreTo(scores));
	}
	
	public void CalculateScoresWithCallBack(GameObject go, string method){
		target = go;
		callMethod = method;
		int scores = CalculateScoresCount();
		int count = 0;
		// For example, a score of 185 gives 2 stars, 301 gives 3, and 100 or less gives 1.
		if(scores > 300){
			count = 3;
		} else if(scores > 100 && scores <= 300){
			count = 2;
		} else if(scores <= 100){
			count = 1;
		}
		RemoveStars();
		gameStars += count;
		StartCoroutine(AddStarCount(count));
		StartCoroutine(AddScoreTo(scores));
	}
	
	IEnumerator AddScoreTo(int count){
		// Counting starts from whatever the label already shows, so successive scores add up on
		// the label.
		nowScore = int.Parse(scoreLabel.text);
		time = scoreLabel.GetComponent<TweenScale>().duration;
		step = 10;	
		// Each tick adds 10 and waits `duration / score` seconds. For example, a score of 185 from
		// 0 with a 1 second duration takes 19 ticks to reach 190. With a score of 0 the loop does
		// not run.
		aniTime = time / float.Parse(count.ToString());
		scoreLabel.GetComponent<TweenScale>().ResetToBeginning();
		scoreLabel.GetComponent<TweenScale>().PlayForward();
		while(int.Parse(scoreLabel.text) < nowScore + count){
			scoreLabel.text = (int.Parse(scoreLabel.text) + step).ToString();
			yield return new WaitForSeconds(aniTime);
		}
		// Overshoot from the step of 10 is clamped back to the exact target, so 190 becomes 185.
		if(int.Parse(scoreLabel.text) > nowScore + count){
			scoreLabel.text = (nowScore + count).ToString();
		} 
		nowScore = int.Parse(scoreLabel.text);
		yield break;
	}
	
	private void SetTimeAndStep(int count){
		if(time * step / count < 0.01f || jisuanCount < 10)
		{
			step ++;
			SetTimeAndStep(count);
			jisuanCount ++;
		} else {
			jisuanCount = 0;
			aniTime = time * step / count;
		}
	}
	
	//计算分数
	private int CalculateScoresCount(){
		float answerScore = 50f;
		float rightScore = 200f;
		Debug.Log(rightCount);
		Debug.Log(answerCount);
		Debug.Log(answerTime);
		Debug.Log(fullScoreTime);
		// Time part plus accuracy part. For example, with `fullScoreTime` 30, answer time 60, and
		// 4 right of 5 answers: 30/60×50 = 25, plus 0.8×200 = 160, gives 185. At least one answer
		// and a positive time are needed.
		int res =  Mathf.CeilToInt(fullScoreTime/answerTime * answerScore + rightCount / answerCount * rightScore);
		// The counters are cleared so the next round starts fresh; the start time is left until
		// the next `StartCountTime`.
		answerCount = 0f;
		rightCount = 0f;
		answerTime = 0f;
		return res;
	}
	
	IEnumerator AddStarCount(int count){
		for(int i = 0; i < count; i++){
			AddStarWithSprite();
			// Each star waits one pulse of `starSprite` before the next, so stars appear one at a
			// time.
			yield return new WaitForSeconds(starSprite.GetComponent<TweenScale>().duration);
		}
		// The target is told only after the last star, and is then cleared so it is sent at most
		// once.
		if(target != null){
			target.SendMessage(callMethod, SendMessageOptions.DontRequireReceiver);
			target = null;
			callMethod = null;
		}
		yield break;
	}
	
	public void AddStarWithSprite(){
		starSprite.GetComponent<TweenScale>().ResetToBeginning();
		starSprite.GetComponent<TweenScale>().PlayForward();
		// The star object appears a quarter second into the pulse.
		Invoke("AddStar", 0.25f);
	}
	
	public void AddStar(){
		GameObject cameraObj = GameObject.FindGameObjectWithTag("MainCamera");
		GameObject gameObj = (GameObject)Instantiate(starPrefab);
		// The star is placed at `starSprite`'s world position before being parented under the
		// camera.
		gameObj.transform.position = starSprite.transform.position;
		gameObj.transform.parent = cameraObj.transform;
		gameObj.transform.localScale = Vector3.one;
		// `int` `Random.Range` excludes the maximum, so the push is −130 to 299 sideways and 0 to
		// 99 upward.
		int xForce = Random.Range(-130,300);
		int yForce = Random.Range(0,100);
		Vector3 force = new Vector3(xForce,yForce,0);
		gameObj.GetComponent<Rigidbody>().AddForce(force);
		if(stars == null)
			stars = new List<GameObject>();
		stars.Add(gameObj);
	
		NGUITools.PlaySound(starSound, 0.5f);
	}
	#endregion
	
	public void RemoveStars(){
		foreach(GameObject go in stars){
			GameObject.Destroy(go);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
