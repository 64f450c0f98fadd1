/*
 * Runs a memory sorting mini game. Once `miniGame` is assigned, it loads the game's asset bundle
 * and builds one step per question. Each step shows three, four or five pictures in slots and
 * deals the same pictures, reordered, onto drag tiles. After four seconds the pictures hide, the
 * tiles become draggable and the timer starts. Checking compares each shown slot with the picture
 * dropped into the container at the same index. It reveals the slots one per second, records
 * answer and right counts on `ScoresContral`, and then ends the step through `Right`.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MemorySortMainContral : GameBaseContral
{
	public MemorySortQuestion nowQuestion;
	public List<MemorySortQuestion> questionList;
	public List<MemorySortDragItem> dragList;
	public List<MemorySortContainerItem> containerList;
	public List<MemorySortItem> itemList;
	public AudioClip tipClip;
	
	/// <summary>
	/// `InitContent` only starts the waiting coroutine, so it can run before the type is set and
	/// before `base.OnEnable` without needing the bundle yet.
	/// </summary>
	void OnEnable() {
		InitContent ();
		this.type = MiniGameMainContral.Type.MemorySort;
		base.OnEnable();
	}
	
	public override void CheckAnswer() {
		// Stopping by name first means a second check request restarts the reveal instead of
		// running two reveals at once.
		StopCoroutine("ShowCheck");
		StartCoroutine("ShowCheck");
	}
	
	IEnumerator ShowCheck(){
		bool isRight = true;
		// Slots and containers are paired by index, so `containerList` must have at least as many
		// entries as `itemList`.
		for(int i = 0; i < itemList.Count; i++){
			MemorySortItem sortItem = itemList[i];
			MemorySortContainerItem containerItem = containerList[i];
			// Only slots that received a picture this step are judged; the slot's texture name
			// must equal the name of the picture now in the matching container.
			if (sortItem.HasPic && !sortItem.textureName.Equals(containerItem.GetChildTextureName())) {
				sortItem.IsShow = true;
				sortItem.ShowWrong();
				mianContral.scores.GetComponent<ScoresContral>().AddAnswerCount();
				isRight = false;
				AudioClip clip = (AudioClip)Resources.Load("Sound/Tips/wrong/错误背景音-2");
				NGUITools.PlaySound(clip);
			} else if(sortItem.HasPic){
				sortItem.IsShow = true;
				sortItem.ShowRight();
				mianContral.scores.GetComponent<ScoresContral>().AddAnswerCount();
				mianContral.scores.GetComponent<ScoresContral>().AddRightCount();
				AudioClip clip = (AudioClip)Resources.Load("Sound/Effects/sunflower_smile");
				NGUITools.PlaySound(clip);
			} else {
				// Empty slots are skipped without the one second pause, so the reveal only takes
				// time for pictures actually shown.
				continue;
			}
			yield return new WaitForSeconds(1f);
			
		}
		// The step ends through `Right` once every shown slot has been revealed; the result is
		// carried by the answer and right counts already sent to `ScoresContral`.
		Right();
		
		yield break;
	}
	
	private bool CheckIsRight(){
		return true;
	}
	
	public override void Right(){
		base.Right();
	}
	
	public override void Wrong(){
		base.Wrong();
	}

	public override void InitContent ()
	{
		StartCoroutine("WaitForGame");
	}
	
	IEnumerator WaitForGame() {
		// Polls once per frame until another component assigns `miniGame`; nothing is loaded
		// before that.
		while(this.miniGame == null) {
			yield return null;
		}
		// The string is the name of `LoadFinish` below.
		StartCoroutine(this.downloadService.loadMiniGame(this.miniGame,"LoadFinish"));
		yield break;
	}
	
	void LoadFinish() {
		// If the bundle is not available, no questions are set and no step is shown.
		AssetBundle ab = this.assetBundleManager.getAssetBundle(SZUtil.getIntellectGameUrl(this.miniGame));
		if (ab != null) {
			GameObject asset = (GameObject)ab.mainAsset;
			// A copy, so the loaded asset's own list does not grow on every load.
			this.questionList = new List<MemorySortQuestion>(asset.GetComponent<MemorySortPrefab>().questionList);
			// The first question is appended twice. With a single question in the prefab, there
			// are three steps using the same question, showing 3, 4 and then 5 pictures.
			this.questionList.Add(asset.GetComponent<MemorySortPrefab>().questionList[0]);
			this.questionList.Add(asset.GetComponent<MemorySortPrefab>().questionList[0]);
			this.totalStep = this.questionList.Count;
			this.ChangeStep (0);
			this.PlayVoice();
		}
	}

	public override void ChangeStep (int i){
		base.ChangeStep(i);
		// `base.ChangeStep` runs first, and any index past the last step returns before
		// `questionList` is read.
		if(i >= totalStep)
			return;
		// Step 0 shows 3 pictures, step 1 shows 4 and step 2 shows 5; any later index keeps
		// `count` at 0 and shows none.
		int count = 0;
		if(i == 0){
			count = 3;
		} else if(i == 1){
			count = 4;
		} else if (i == 2){
			count = 5;
		}
		nowQuestion = questionList[i];
		// The shuffled list is stored back on the question, so a question reused in a later step
		// starts from the previous order.
		nowQuestion.itemList = Util.randomList(nowQuestion.itemList);
		List<Texture> textureList = new List<Texture>();
		for(int j = 0; j < count && j < nowQuestion.itemList.Count; j++){
			textureList.Add(nowQuestion.itemList[j]);
		}
		// Slot `j` gets the `j`th picture of the shuffled question. For example, with `count` 4
		// and 6 slots, slots 0–3 are filled and slots 4–5 are cleared and hidden.
		for(int j = 0; j < itemList.Count; j++){
			if(j < nowQuestion.itemList.Count && j < count){
				itemList[j].SetTexture(textureList[j]);
				itemList[j].HasPic= true;
				itemList[j].IsShow = true;
			} else {
				itemList[j].HasPic= false;
				itemList[j].IsShow = false;
			}
		}
		textureList = Util.randomList(textureList);
		for(int j = 0; j < containerList.Count; j++){
			if(j < nowQuestion.itemList.Count && j < count){
				containerList[j].IsShow = true;
			} else {
				containerList[j].IsShow = false;
			}
		}
		// The drag tiles get a freshly shuffled order of the same pictures, so their order does
		// not follow the slot order.
		textureList = Util.randomList(textureList);
		for(int j = 0; j < dragList.Count; j++){
			if(j < nowQuestion.itemList.Count && j < count){
				dragList[j].IsShow = true;
				dragList[j].SetTexture(textureList[j]);
				dragList[j].ResetToParent();
				// Colliders stay off during the memorizing pause so tiles cannot be dragged before
				// the pictures hide.
				dragList[j].GetComponent<BoxCollider>().enabled = false;
			} else {
				dragList[j].IsShow = false;
			}
		}
		// Restarting by name means a quick step change leaves only one pending four second pause.
		StopCoroutine("ReadyToStart");
		StartCoroutine("ReadyToStart");
	}
	
	IEnumerator ReadyToStart(){
		yield return new WaitForSeconds(4f);
		for(int i = 0; i < itemList.Count; i++){
			// Shown slots keep `HasPic` so `ShowCheck` still judges them after they are hidden.
			if(i < nowQuestion.itemList.Count){
				itemList[i].IsShow = false;
			} else {
				itemList[i].HasPic = false;
				itemList[i].IsShow = false;
			}
		}
		for(int i = 0; i < dragList.Count; i++){
			// Only the tiles that ChangeStep showed for this round's count.
			if(i < nowQuestion.itemList.Count && dragList[i].IsShow){
				dragList[i].IsShow = true;
				dragList[i].GetComponent<BoxCollider>().enabled = true;
			} else {
				dragList[i].IsShow = false;
			}
		}
		// The timer starts only after the pictures are hidden and the tiles are live.
		StartTimeCount();
		yield break;
	}




	/// <summary>
	/// Stopping before playing restarts the tip clip from the beginning, even if it is already
	/// playing.
	/// </summary>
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
