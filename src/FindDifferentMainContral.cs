/*
 * Runs the spot-the-difference mini game. After the bundle loads, each step destroys the previous
 * copies and clones the current question twice. It pairs each ClickItem on one side with the
 * same-index item on the other, then parents the clones under left and right. Found spots report
 * back through the question, each report raises rightCount, and the step counts as right once
 * rightCount reaches answerNum.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FindDifferentMainContral : GameBaseContral {

	public FindDifferentQuestion nowQuestion;
	public List<FindDifferentQuestion> questionList;

	public int rightCount = 0;

	public GameObject left;
	public GameObject right;

	void OnEnable()
	{
		InitContent();
		type = MiniGameMainContral.Type.FindDifferent;
		base.OnEnable();
	}

	public override void CheckAnswer()
	{
		bool isRight = false;

		// Each call is one found spot: with answerNum 3, the first two calls go to Wrong and the
		// third goes to Right.
		rightCount ++;

		isRight = CheckIsRight();
		
		if(isRight)
			Right();
		else 
			Wrong();
	}

	private bool CheckIsRight()
	{
		if(rightCount >= nowQuestion.answerNum)
		{
			return true;
		}

		return false;
	}
	
	public override void Right()
	{
		base.Right();
	}
	
	public override void Wrong()
	{
		base.Wrong();
	}

	public override void InitContent()
	{
		StartCoroutine("WaitForGame");
	}

	IEnumerator WaitForGame() {
		
		while(miniGame == null) {
			yield return null;
		}
		
		StartCoroutine(downloadService.loadMiniGame(miniGame, "LoadFinish"));
	}
	
	void LoadFinish()
	{	
		AssetBundle assetBundle = assetBundleManager.getAssetBundle(SZUtil.getIntellectGameUrl(miniGame));
		
		if(assetBundle != null)
		{	
			GameObject asset = (GameObject) assetBundle.mainAsset;
			questionList = asset.GetComponent<FindDifferentPrefab>().questionList;
			totalStep = questionList.Count;
			ChangeStep(0);
		}
	}

	public override void ChangeStep(int i)
	{
		base.ChangeStep(i);

		if(i >= totalStep)
			return ;

		FindDifferentQuestion tempLeft = left.GetComponentInChildren<FindDifferentQuestion>();
		FindDifferentQuestion tempRight = right.GetComponentInChildren<FindDifferentQuestion>();

		if(tempLeft != null)
		{
			// Destroy takes effect at the end of the frame, so the old clones still exist while
			// the new ones are made.
			Destroy(tempLeft.gameObject);
		}

		if(tempRight != null)
		{
			Destroy(tempRight.gameObject);
		}

		nowQuestion = questionList[i];

		GameObject questionLeft = (GameObject)Instantiate(nowQuestion.gameObject);
		GameObject questionRight = (GameObject)Instantiate(nowQuestion.gameObject);

		// Both clones come from one question, so index j is the same spot on each side; the
		// pairing lets SetRight mark both.
		for(int j = 0 ; j < nowQuestion.clickObjects.clickItems.Count ; j ++)
		{
			ClickItem itemLeft = questionLeft.GetComponent<FindDifferentQuestion>().clickObjects.clickItems[j];
			ClickItem itemRight = questionRight.GetComponent<FindDifferentQuestion>().clickObjects.clickItems[j];
			itemLeft.refItem = itemRight;
			itemRight.refItem = itemLeft;
		}

		// The left copy gets SetHide(false), so its items become almost transparent, while the
		// right copy stays shown.
		AddQuestion(left, questionLeft, false);
		AddQuestion(right, questionRight, true);
		rightCount = 0;

		StartTimeCount();
	}

	private void AddQuestion(GameObject parentObj, GameObject go, bool isShow)
	{
		// Depth is raised above the parent's highest before reparenting, so the clone draws on
		// top.
		Util.AddDepth(go, Util.MaxDepth(parentObj));
		go.transform.parent = parentObj.transform;
		
		go.transform.localScale = Vector3.one;
		go.transform.localPosition = Vector3.zero;

		go.GetComponent<FindDifferentQuestion>().SetHide(isShow);
		go.GetComponent<FindDifferentQuestion>().mainContral = this;
	}
	
	public void PlayVoice()
	{
		audio.clip = nowQuestion.audioClip;
		audio.Stop();
		audio.Play();
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
