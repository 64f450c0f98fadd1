/*
 * Runs a sequence of mini-games from a list stored in a global parameter. StartGame restarts
 * HideMain, which retires each object in hideList 0.2 seconds apart and then calls InitGame for
 * the first game. InitGame updates the progress UI, destroys the current game and instantiates the
 * prefab for the entry's type code under the main camera, handing that game a reference back here.
 * NextGame advances nowGameIndex, or returns to the main scene after the last entry.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MiniGameMainContral : MonoBehaviour {

	public List<MiniGame> gameList;
	public List<GameObject> hideList;
	public GameObject stopAnimGameObject;

	/// <summary>
	/// Zero-based index into gameList of the game on screen. InitGame sets it before GetInitGame
	/// reads gameList[nowGameIndex].
	/// </summary>
	public int nowGameIndex = 0;

	public UILabel stepLabel;
	public UILabel gameStepLabel;
	public UISlider gameStepSlider;

	public GameObject process;
	public GameObject scores;

	public GameObject nowGame;

	// Use this for initialization
	void Start () {
		process.SetActive (false);
		scores.SetActive (false);
		
		InitGameContent ();
	}
	
	private void InitGameContent() {
		gameList = GlobalParameterDict.getValue (GlobalStaticParameter.GLOBAL_NOWGAMES) as List<MiniGame>;
	}

	public void Home() {
		ScenesManager scenesManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>();
		DayContent dayContent = GlobalParameterDict.getValue (GlobalStaticParameter.GLOBAL_NOWDAY) as DayContent;
		
		// The method name and day id are stored on the scenes manager before loading.
		// mainSceneContral.ShowDayContent takes such a day id, and mainSceneContral.Start calls
		// ExecuteAfterLoading.
		scenesManager.executeMethodAfterLoad = "ShowDayContent";
		scenesManager.param = dayContent.DayId;
		StartCoroutine (scenesManager.loadSceneAsync (GlobalStaticParameter.SCENE_MAIN));
	}

	public void StartGame () {
		// Stopping by name first means a repeated click restarts the hide sequence instead of
		// running two copies at once.
		StopCoroutine ("HideMain");
		StartCoroutine ("HideMain", 0);
	}

	public void ChangeGameStep () {
		// Example: nowGameIndex 1 with 3 games shows "2/3" and sets the slider to 2/3, about
		// 0.667.
		int nowStep = nowGameIndex + 1;
		int gameCount = gameList.Count;

		stepLabel.text = nowStep + "/" + gameCount;
		gameStepSlider.value = float.Parse (nowStep.ToString ()) / float.Parse (gameCount.ToString());
	}

	private void InitGame(int i) {
		process.SetActive (true);
		scores.SetActive (true);

		scores.GetComponent<ScoresContral> ().RemoveStars ();

		nowGameIndex = i;

		ChangeGameStep ();

		// The progress UI and stars are reset before this check, so an index past the list still
		// shows the step but loads no game.
		if (gameList == null || gameList.Count <= i) {
			return;
		}
		MiniGame miniGame = gameList[i];

		RemoveNowGame();

		GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");

		nowGame = GetInitGame(getGameType(miniGame.Type));
		nowGame.transform.parent = mainCamera.transform;
		nowGame.transform.localPosition = Vector3.zero;
		nowGame.transform.localScale = Vector3.one;

		// Offsets the new game's depth by the highest depth found under this object, so it draws
		// above the menu.
		Util.AddDepth(nowGame, Util.MaxDepth(this.gameObject));
	}

	public void NextGame() {
		StudentStatisticsManager studentStatisticsManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>();
		studentStatisticsManager.ClearAbilityStatistics();

		// Example: with 3 games and nowGameIndex 2, 3 <= 3 holds, so the player returns to main
		// instead of loading index 3.
		if (gameList.Count <= nowGameIndex + 1) {
			GetComponentInParent<LoadSceneByESC>().ReturnToMain();
			return;
		}
		InitGame (nowGameIndex + 1);
	}

	private IEnumerator HideMain(int i) {
		// Objects with a GrowUpAnimation play it backwards instead of being deactivated. Each step
		// waits 0.2 seconds, so 5 objects take 1 second before the game loads.
		foreach (GameObject go in hideList) {
			if (go.GetComponent<GrowUpAnimation>() != null) {
				go.GetComponent<GrowUpAnimation>().PlayBackAnim();
			} else {
				go.SetActive(false);
			}
			yield return new WaitForSeconds(0.2f);
		}
		stopAnimGameObject.GetComponent<TweenRotation> ().enabled = false;

		InitGame (i);
		yield return null;
	}

	private void RemoveNowGame() {
		if (nowGame != null) {
			Destroy (nowGame);
		}
		nowGame = null;
	}

	private Type getGameType(string type) {
		// Each code is the enum value plus one, e.g. "10" gives ColorGraphics (9). Any other
		// string, null included, falls back to CharacterJigsaw.
		Type t = Type.CharacterJigsaw;
		switch (type) {
		case "1" :
			t = Type.CharacterJigsaw;
			break;
		case "2" :
			t = Type.Memoryflop;
			break;
		case "3" :
			t = Type.MemorySort;
			break;
		case "4" :
			t = Type.Connection;
			break;
		case "5" :
			t = Type.Grouping;
			break;
		case "6" :
			t = Type.InterestingLiteracy;
			break;
		case "7" :
			t = Type.FindDifferent;
			break;
		case "8" :
			t = Type.FindSame;
			break;
		case "9" :
			t = Type.DailySort;
			break;
		case "10" :
			t = Type.ColorGraphics;
			break;
		case "11" :
			t = Type.LookingShadow;
			break;
		case "12" :
			t = Type.DescriptionCorrespondence;
			break;
		}
		return t;
	}

	private GameObject GetInitGame(Type type) {
		GameObject go = null;
		switch(type) {
		case Type.CharacterJigsaw:
			go = (GameObject)Instantiate (Resources.Load ("Prefabs/Games/CharacterJigsaw"));
			break;
		case Type.ColorGraphics:
			go = (GameObject)Instantiate (Resources.Load ("Prefabs/Games/ColorGraphics"));
			break;
		case Type.Connection:
			go = (GameObject)Instantiate (Resources.Load ("Prefabs/Games/Connection"));
			break;
		case Type.DailySort:
			go = (GameObject)Instantiate (Resources.Load ("Prefabs/Games/DailySort"));
			break;
		case Type.DescriptionCorrespondence:
			go = (GameObject)Instantiate (Resources.Load ("Prefabs/Games/DescriptionCorrespondence"));
			break;
		case Type.FindDifferent:
			go = (GameObject)Instantiate (Resources.Load ("Prefabs/Games/FindDifferent"));
			break;
		case Type.FindSame:
			go = (GameObject)Instantiate (Resources.Load ("Prefabs/Games/FindSame"));
			break;
		case Type.Grouping:
			go = (GameObject)Instantiate (Resources.Load ("Prefabs/Games/Grouping"));
			break;
		case Type.InterestingLiteracy:
			go = (GameObject)Instantiate (Resources.Load ("Prefabs/Games/InterestingLiteracy"));
			break;
		case Type.LookingShadow:
			go = (GameObject)Instantiate (Resources.Load ("Prefabs/Games/LookingShadow"));
			break;
		case Type.Memoryflop:
			go = (GameObject)Instantiate (Resources.Load ("Prefabs/Games/Memoryflop"));
			break;
		case Type.MemorySort:
			go = (GameObject)Instantiate (Resources.Load ("Prefabs/Games/MemorySort"));
			break;
		}

		// The spawned prefab must carry a GameBaseContral, which receives this controller and the
		// current list entry.
		go.GetComponent<GameBaseContral> ().mianContral = this;
		go.GetComponent<GameBaseContral> ().miniGame = gameList [nowGameIndex];

		return go;
	}
	// Update is called once per frame
	void Update () {
	
	}

	public enum Type {
		CharacterJigsaw = 0,	//识字拼图
		Memoryflop = 1,			//记忆翻牌
		MemorySort = 2,			//记忆排序
		Connection = 3,			//找朋友
		Grouping = 4,			//可爱的小蚂蚁
		InterestingLiteracy = 5, //趣味识字
		FindDifferent = 6, 		//找不同
		FindSame = 7, 			//找一找
		DailySort = 8, 			//生活排序
		ColorGraphics = 9, 		//按色绘图
		LookingShadow = 10, 	//找影子
		DescriptionCorrespondence = 11,	//看图写谜语
		/// <summary>
		/// Advertisement has no type code in getGameType, no prefab in GetInitGame and no title in
		/// GameTitle.
		/// </summary>
		Advertisement = 12
	}
}
