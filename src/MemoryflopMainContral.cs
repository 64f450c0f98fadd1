/*
 * Runs a pairs memory game. It takes up to four shuffled sprites from the loaded bundle and puts
 * two cards of each on a grid. The cards are shown face up for two seconds, then all are turned
 * over and the timer starts. Each card that turns face up is queued in `checkList` through
 * `AddToCheck`. When two are queued, their sprite names are compared: a match removes both cards
 * and counts toward finishing, and a mismatch turns both face down again. The first two queue
 * entries are always the pair judged and removed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MemoryflopMainContral : GameBaseContral
{
	public GameObject cardPrefab;
	public UIGrid grid;
	public List<Sprite> spriteList;
	public List<Sprite> cardSpriteList;
	public List<GameObject> checkList;
	public int rightCount;
	
	public AudioClip tipClip;
	
	void OnEnable() {
		// Cards queued before a disable belong to the old round.
		checkList = new List<GameObject>();
		InitContent ();
		this.type = MiniGameMainContral.Type.Memoryflop;
		base.OnEnable();
	}
	
	public void AddToCheck(GameObject go){
		// Guards against a card reporting before `OnEnable` has created the list.
		if(checkList == null)
			checkList = new List<GameObject>();
		checkList.Add(go);
		
		// A check starts whenever at least two cards are queued, including when a third arrives
		// before the pending pair is cleared.
		if(checkList.Count >= 2){
			StartCoroutine("CheckCoroutine");
		}
	}
	
	IEnumerator CheckCoroutine(){
		// Waits while more than two cards are queued, then judges the first two.
		while(checkList.Count > 2){
			yield return null;
		}
		CheckAnswer();
		yield break;
	}
	
	public override void CheckAnswer(){
		bool isRight = false;
		isRight = CheckIsRight();
		if(isRight){
			Right();
		} else {
			Wrong();
		}
	}
	
	private bool CheckIsRight(){
		GameObject firstGo = checkList[0];
		GameObject secondGo = checkList[1];
		
		// Cards match by sprite name, so two sprites with equal names count as a pair.
		if(firstGo.GetComponent<MemoryflopCard>().cardSprite.name.Equals(secondGo.GetComponent<MemoryflopCard>().cardSprite.name)){
			return true;
		}
		return false;
	}
	
	public override void Right()
	{
		rightCount++;
		AudioClip clip = (AudioClip)Resources.Load("Sound/Effects/sunflower_smile");
		NGUITools.PlaySound(clip);
		// The board holds at most four pairs. For example, with 6 sprites the 4th match calls
		// `base.Right`; with 3 sprites the 3rd match does. Earlier matches use
		// `RightWithOutChangeStep`.
		if(rightCount >= spriteList.Count || rightCount >= 4){
			base.Right();
		} else {
			base.RightWithOutChangeStep();
		}
		GameObject firstGo = checkList[0];
		GameObject secondGo = checkList[1];
		firstGo.GetComponent<MemoryflopCard>().IsRight = true;
		secondGo.GetComponent<MemoryflopCard>().IsRight = true;
		// Removing index 0 twice drops the judged pair and keeps any later card queued.
		checkList.RemoveAt(0);
		checkList.RemoveAt(0);
	}
	
	public override void Wrong(){
		base.Wrong();
		GameObject firstGo = checkList[0];
		GameObject secondGo = checkList[1];
		// Setting `IsRight` to false re-enables the colliders, and `FlowOver` turns both cards
		// back to their backs.
		firstGo.GetComponent<MemoryflopCard>().IsRight = false;
		secondGo.GetComponent<MemoryflopCard>().IsRight = false;
		firstGo.GetComponent<MemoryflopCard>().FlowOver();
		secondGo.GetComponent<MemoryflopCard>().FlowOver();
		checkList.RemoveAt(0);
		checkList.RemoveAt(0);
	}
	
	public override void InitContent () {
		StartCoroutine("WaitForGame");
	}
	
	IEnumerator WaitForGame() {
		while(this.miniGame == null) {
			yield return null;
		}
		StartCoroutine(this.downloadService.loadMiniGame(this.miniGame,"LoadFinish"));
		yield break;
	}
	
	void LoadFinish() {
		AssetBundle ab = this.assetBundleManager.getAssetBundle(SZUtil.getIntellectGameUrl(this.miniGame));
		if (ab != null) {
			GameObject asset = (GameObject)ab.mainAsset;
			// Only the first four sprites of the shuffled list are used, so which sprites appear
			// varies between loads.
			this.spriteList = asset.GetComponent<MemoryflopPrefab>().spriteList;
			cardSpriteList = new List<Sprite>();
			spriteList = Util.randomList(spriteList);
			
			// Each chosen sprite is added twice to form a pair, giving at most 8 cards.
			for (int i = 0; i < spriteList.Count && i < 4; ++i) {
				Sprite iconData = spriteList[i];
				cardSpriteList.Add(iconData);
				cardSpriteList.Add(iconData);
			}

			cardSpriteList = Util.randomList(cardSpriteList);
			cardSpriteList = Util.randomList(cardSpriteList);
			cardSpriteList = Util.randomList(cardSpriteList);
			// One board is one step, and the match count restarts at zero for each load.
			rightCount = 0;
			this.totalStep = 1;
			PlayVoice();
			this.ChangeStep (0);
		}
	}
	
	public override void ChangeStep (int i) {
		base.ChangeStep (i);
		// `base.ChangeStep` runs first, and any index past the single step returns before cards
		// are built.
		if(i >= totalStep)
			return;
		InitCards();
		
	}
	
	private void RemoveGrid(){
		foreach(Transform child in grid.GetChildList()){
			// `DestroyImmediate` removes the old cards within this frame, so the following
			// `Reposition` only lays out the new ones.
			GameObject.DestroyImmediate(child.gameObject);
		}
	}
	
	private void AddChild(Sprite obj) {
		GameObject card = (GameObject)Instantiate(cardPrefab);
		// The card is parented under the grid, and its local position and scale are reset so the
		// grid layout places it.
		card.transform.parent = this.grid.gameObject.transform;
		card.transform.localPosition = Vector3.zero;
		card.transform.localScale = Vector3.one;
		card.GetComponent<MemoryflopCard>().ChangeCardSprite(obj);
		card.GetComponent<MemoryflopCard>().eventTarget = this.gameObject;
		// Cards call `AddToCheck` on this object when they finish turning face up.
		card.GetComponent<MemoryflopCard>().eventMethod = "AddToCheck";
		this.grid.Reposition();
	}
	
	private void InitCards(){
		RemoveGrid();
		foreach (Sprite cardData in cardSpriteList) {
			AddChild(cardData);
		}
		grid.Reposition();
		StartCoroutine("FlopAllOver");
	}
	
	IEnumerator FlopAllOver(){
		// All cards are visible for two seconds before turning over; each card's collider is
		// enabled only when its own turn finishes.
		yield return new WaitForSeconds(2f);
		foreach(Transform go in grid.GetChildList()){
			go.gameObject.GetComponent<MemoryflopCard>().FlowOver();
		}
		StartTimeCount();
		yield break;
	}

	public void PlayVoice()
	{
		audio.clip = tipClip;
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
