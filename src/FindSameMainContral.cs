/*
 * Runs the picture-matching mini game. After the bundle loads, each step picks a pair not yet used
 * and shows its left picture as the prompt. Up to four answer slots get the pair's right picture
 * plus right pictures from other pairs, in shuffled order. CheckClick disables the clicked slot,
 * compares texture names, and either animates and scores the slot or shakes and greys it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FindSameMainContral : GameBaseContral {

	public FindSameQuestion nowQuestion;
	public List<FindSameQuestion> questionList;
	public UITexture questionTexture;
	public List<UITexture> answersList;

	public Hashtable questionNameTable;
	
	public FindSamePicPair nowPair;

	void OnEnable()
	{
		InitContent();
		type = MiniGameMainContral.Type.FindSame;
		base.OnEnable();
	}

	/// <summary>
	/// Only a right pick reaches base.Right, which advances the step; a wrong slot stays grey and
	/// disabled while the others remain clickable.
	/// </summary>
	public void CheckClick(GameObject go)
	{
		bool isRight = CheckIsRight(go);

		go.GetComponent<BoxCollider>().enabled = false;

		if(isRight)
		{
			go.GetComponent<ZoomInAndOutAnimation>().PlayAnim();
			Right();
		}
		else
		{
			go.GetComponent<ShakeAnimation>().PlayAnim();
			go.GetComponent<UITexture>().color = Color.grey;
			Wrong();
		}
	}

	public override void CheckAnswer()
	{
		bool isRight = false;

		if(isRight)
			Right();
		else 
			Wrong();
	}

	private bool CheckIsRight(GameObject go)
	{
		if(go.GetComponent<UITexture>().mainTexture.name.Equals(nowPair.rightTexture.name))
		{
			return true;
		}
		
		return false;
	}

	public override void Right()
	{
		Debug.Log("right");
		base.Right();
	}

	public override void Wrong()
	{
		AudioClip audioClip = (AudioClip)Resources.Load("Sound/Tips/wrong/错误背景音-2");
		NGUITools.PlaySound(audioClip);
		
		Debug.Log("wrong");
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
			// The table of used left-picture names is made once per load, so a pair is not
			// repeated across steps of this game.
			questionNameTable = new Hashtable();

			GameObject asset = (GameObject) assetBundle.mainAsset;
			questionList = asset.GetComponent<FindSamePrefab>().questionList;
			totalStep = questionList.Count;
			ChangeStep(0);
		}
	}

	public override void ChangeStep(int i)
	{
		base.ChangeStep(i);

		if(i >= totalStep)
			return ;
		
		nowQuestion = questionList[i];

		nowPair = getQuestionPair();
		
		questionTexture.mainTexture = nowPair.leftTexture;
		questionTexture.MakePixelPerfect();

		List<Texture> answerList = new List<Texture>();

		answerList.Add(nowPair.rightTexture);

		// The loop starts at 1 because getQuestionPair picked itemList[0] after shuffling; with
		// six pairs, the slots get the right picture plus pairs 1 to 3.
		for(int j = 1 ; j < nowQuestion.itemList.Count && answerList.Count < 4 ; j ++)
		{
			answerList.Add(nowQuestion.itemList[j].rightTexture);
		}

		answerList = Util.randomList(answerList);
		
		answerList = Util.randomList(answerList);

		// Slots beyond the answers built for this question are hidden.
		for(int j = 0; j < answersList.Count; j ++)
		{
			answersList[j].gameObject.SetActive(j < answerList.Count);
			if(j >= answerList.Count)
				continue;
			answersList[j].mainTexture = answerList[j];
			// Color and collider are restored because CheckClick greys and disables the slots it
			// handles.
			answersList[j].color = Color.white;
			answersList[j].gameObject.GetComponent<BoxCollider>().enabled = true;
			answersList[j].MakePixelPerfect();
		}

		PlayVoice();

		StartTimeCount();
	}

	private FindSamePicPair getQuestionPair()
	{
		nowQuestion.itemList = Util.randomList(nowQuestion.itemList);
		nowQuestion.itemList = Util.randomList(nowQuestion.itemList);

		// The list is reshuffled until the first pair's left picture is not in the table; the
		// chosen pair is then recorded under that name.
		if(questionNameTable.ContainsKey(nowQuestion.itemList[0].leftTexture.name))
		{
			return getQuestionPair();
		}

		questionNameTable.Add(nowQuestion.itemList[0].leftTexture.name, nowQuestion.itemList[0]);
		
		return nowQuestion.itemList[0];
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
