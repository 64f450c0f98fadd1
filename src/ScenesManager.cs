/*
 * Tracks the current and loading scene names across scene changes. After an asynchronous load, it
 * delivers one queued SendMessage call to the object tagged executeTargetTagAfterLoad.
 */
using UnityEngine;
using System.Collections;

public class ScenesManager : MonoBehaviour {
	public string nowScenesName;
	public string nowLoadingScene;
	public bool isLoadingScene;
	public string executeMethodAfterLoad;
	public object param;
	public string executeTargetTagAfterLoad = "SceneContralor";

	/*
	 * 当前加载好的场景的名字
	 */
	public string NowScenesName {
		get { return nowScenesName; }
		set { nowScenesName = value; }
	}
	/*
	 *当前正在加载的场景
	 */
	public string NowLoadingScene {
		get { return nowLoadingScene; }
		set { nowLoadingScene = value; }
	}
	/*
	 * 是否正在加载场景 true为正在加载
	 */
	public bool IsLoadingScene {
		get { return isLoadingScene; }
		set { isLoadingScene = value; }
	}
	/*
	 * 加载场景 阻塞
	 */
	public void loadScene(string sceneName){
		// The loading flags are set and cleared around the load call, so other code sees
		// isLoadingScene true only while that call runs.
		isLoadingScene = true;
		nowLoadingScene = sceneName;
		Application.LoadLevel (sceneName);
		nowLoadingScene = string.Empty;
		isLoadingScene = false;
		nowScenesName = sceneName;

	}
	public void ExecuteAfterLoading(){
		nowScenesName = nowLoadingScene;
		nowLoadingScene = string.Empty;
		isLoadingScene = false;
		// Runs only when a method name is queued; whether param is null decides if the message
		// carries an argument.
		if (executeTargetTagAfterLoad!=null&&executeMethodAfterLoad!=null&&!executeMethodAfterLoad.Equals(string.Empty)){
			GameObject obj = GameObject.FindGameObjectWithTag(executeTargetTagAfterLoad);
			Util.LogDebug(obj);
			if(param != null){
				obj.SendMessage(executeMethodAfterLoad,param,SendMessageOptions.DontRequireReceiver);
			}else{
				obj.SendMessage(executeMethodAfterLoad,SendMessageOptions.DontRequireReceiver);
			}
			// Cleared so the queued call and its parameter are used only once per load.
			executeMethodAfterLoad = null;
			param = null;
		}

	}
	/*
	 * 异步加载场景
	 */
	public IEnumerator loadSceneAsync(string sceneName){
		// nowScenesName names the target before loading finishes, and isLoadingScene stays true
		// until ExecuteAfterLoading clears it. Callers must run this method through
		// StartCoroutine.
		nowScenesName = sceneName;
		isLoadingScene = true;
		nowLoadingScene = sceneName;
		AsyncOperation ao = Application.LoadLevelAsync(sceneName);
		addLoadingScene();
		yield return ao;
	}
	public void addLoadingScene(){

	}

	// Use this for initialization
	void Start () {
		// Keeps this manager and its queued call alive through scene loads.
		DontDestroyOnLoad(this.gameObject);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
