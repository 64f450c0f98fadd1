/*
 * Runs the description-matching mini game. Once miniGame is assigned it loads the game's asset
 * bundle and reads the question list from the main asset. Each step shows the description, fills
 * the tiles with the right picture and other pictures in shuffled order, flags the right tile,
 * plays the question audio and starts the timer. A tile click comes in through CheckAnswerWithObj,
 * which marks the tile and passes right or wrong to the base class. The base Right then scores the
 * answer and advances to the next step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DescriptionCorrespondenceMainContral : GameBaseContral {

	public DescriptionCorrespondenceQuestion nowQuestion;
	public List<DescriptionCorrespondenceQuestion> questionList;
	public List<DescriptionCorrespondenceItem> itemList;
	public UILabel desLabel;

	void OnEnable()
	{
		InitContent();
		// type must be set before base.OnEnable, which hands it to the title.
		type = MiniGameMainContral.Type.DescriptionCorrespondence;
		base.OnEnable();
	}

	public override void CheckAnswerWithObj(GameObject go)
	{
		bool isRight = false;

		if(go.GetComponent<DescriptionCorrespondenceItem>().isRight)
		{
			isRight = true;
			go.GetComponent<DescriptionCorrespondenceItem>().ShowRight();
		}
		else
		{
			go.GetComponent<DescriptionCorrespondenceItem>().ShowWrong();
			isRight = false;
		}

		if(isRight)
			Right();
		else 
			Wrong();
	}

	public override void CheckAnswer()
	{
		bool isRight = false;

		if(isRight)
			Right();
		else 
			Wrong();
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
		desLabel.text = string.Empty;
		StartCoroutine("WaitForGame");
	}

	IEnumerator WaitForGame() {
		
		while(miniGame == null) {
			yield return null;
		}
		
		// The download service is given the name of LoadFinish to call when loading ends.
		StartCoroutine(downloadService.loadMiniGame(miniGame, "LoadFinish"));
	}

	void LoadFinish()
	{
		AssetBundle assetBundle = assetBundleManager.getAssetBundle(SZUtil.getIntellectGameUrl(miniGame));

		if(assetBundle != null)
		{
			GameObject asset = (GameObject) assetBundle.mainAsset;
			questionList = asset.GetComponent<DescriptionCorrespondencePrefab>().questionList;
			totalStep = questionList.Count;
			ChangeStep(0);
		}
	}

	public override void ChangeStep(int i)
	{
		base.ChangeStep(i);
		
		// Past the last question the base class has already shown the scores window, so no tiles
		// are built.
		if(i >= totalStep)
			return ;
		
		nowQuestion = questionList[i];
		
		desLabel.text = nowQuestion.des;

		List<Texture> showList = new List<Texture>();

		foreach(Texture texture in nowQuestion.itemList)
		{
			if(texture.name.Equals(nowQuestion.rightName))
			{
				showList.Add(texture);
				break;
			}
		}

		nowQuestion.itemList = Util.randomList(nowQuestion.itemList);
		nowQuestion.itemList = Util.randomList(nowQuestion.itemList);

		int k = 0;
		// Non-right textures are taken in shuffled order until four are held; itemList needs at
		// least three besides the right one, or k runs past its end.
		while(showList.Count < 4)
		{
			if(!nowQuestion.itemList[k].name.Equals(nowQuestion.rightName))
			{
				showList.Add(nowQuestion.itemList[k]);
			}
			k ++;
		}

		showList = Util.randomList(showList);
		showList = Util.randomList(showList);

		// showList holds four textures, so at most four tiles get one each; isRight comes from
		// comparing names with rightName.
		for(int j = 0 ; j < itemList.Count; j ++)
		{
			itemList[j].Reset();
			itemList[j].gameObject.GetComponentInChildren<UITexture>().mainTexture = showList[j];

			if(showList[j].name.Equals(nowQuestion.rightName))
			{
				itemList[j].isRight = true;
			}
			else 
			{
				itemList[j].isRight = false;
			}
			
			itemList[j].gameObject.GetComponentInChildren<UITexture>().MakePixelPerfect();
			itemList[j].gameObject.GetComponent<UIToggle>().value = false;
		}

		PlayVoice();

		StartTimeCount();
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
