/*
 * Brings up the program's long-lived service objects once. For each of ten registry keys it asks
 * GlobalParameterDict whether an object is already stored. If not, it loads the matching prefab
 * from Resources, instantiates it, stores it under that key and marks it to survive scene loads.
 * The registry is the shared state, so a later copy of this component, such as one in a reloaded
 * scene, finds those keys filled and skips them.
 */
using UnityEngine;

public class InitGlobalGameObject : MonoBehaviour {

	/// <summary>
	/// Runs the checks in a fixed order, so the objects are created in the sequence below, database
	/// manager first and time center last; each block is independent, and a filled key skips only
	/// its own block.
	/// </summary>
	void Start () {
		//加载数据库，如果已经存在则不运行
		if (GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER) == null) {
			// Resources.Load returns null when no prefab exists at this path, and Instantiate then
			// throws, ending Start before the later services are created.
			GameObject _DBManager = (GameObject)Instantiate(Resources.Load("Prefabs/DBManager"));
			GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER, _DBManager);
			// Keeps the object alive across scene loads, so the reference stored in the registry
			// stays valid.
			DontDestroyOnLoad(_DBManager);
		} 
		//加载AB服务，如果已经存在则不运行
		if (GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE) == null) {
			GameObject _AssetBundleManager = (GameObject)Instantiate(Resources.Load("Prefabs/AssetBundleManager"));
			GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE, _AssetBundleManager);
			DontDestroyOnLoad(_AssetBundleManager);
		} 
		//加载场景服务，如果已经存在则不运行
		if (GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES) == null) {
			GameObject _ScenesManager = (GameObject)Instantiate(Resources.Load("Prefabs/ScenesManager"));
			// InitSceneManager checks this same key, so whichever component runs first creates the
			// only scenes manager.
			GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES, _ScenesManager);
			DontDestroyOnLoad(_ScenesManager);
		}
		//加载学生信息管理器，如果已经存在则不运行
		if (GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO) == null) {
			GameObject _StudentInfoManager = (GameObject)Instantiate(Resources.Load("Prefabs/StudentInfoManager"));
			GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO, _StudentInfoManager);
			DontDestroyOnLoad(_StudentInfoManager);
		}
		//加载数据请求接口服务，如果已经存在则不运行
		if (GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_DATAREQUESTAPI) == null) {
			GameObject _DataRequestAPIImp = (GameObject)Instantiate(Resources.Load("Prefabs/DataRequestAPIImp"));
			GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DATAREQUESTAPI, _DataRequestAPIImp);
			DontDestroyOnLoad(_DataRequestAPIImp);
		} 
		//加载消息管理器
		if (GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE) == null) {
			GameObject _MessageCenter = (GameObject)Instantiate(Resources.Load("Prefabs/MessageCenter"));
			GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE, _MessageCenter);
			DontDestroyOnLoad(_MessageCenter);
		}
		//加载任务管理器
		if (GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_MISSION) == null) {
			GameObject _MissionManager = (GameObject)Instantiate(Resources.Load("Prefabs/MissionManager"));
			GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MISSION, _MissionManager);
			DontDestroyOnLoad(_MissionManager);
		}
		//加载数据统计管理器
		if (GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER) == null) {
			GameObject _StudentStatisticsManager = (GameObject)Instantiate(Resources.Load("Prefabs/StudentStatisticsManager"));
			GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER, _StudentStatisticsManager);
			DontDestroyOnLoad(_StudentStatisticsManager);
		}
		//加载数据插件通信请求API
		if (GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_JAVADATA) == null) {
			GameObject _JavaData = (GameObject)Instantiate(Resources.Load("Prefabs/JavaData"));
			GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_JAVADATA, _JavaData);
			DontDestroyOnLoad(_JavaData);
		}
		//加载时间中心管理器
		if (GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_TIMECENTER) == null) {
			GameObject _TimeCenter = (GameObject)Instantiate(Resources.Load("Prefabs/TimeCenter"));
			GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_TIMECENTER, _TimeCenter);
			DontDestroyOnLoad(_TimeCenter);
		}
	}

	//程序失去焦点时触发，可以用来保存游戏和记录数据
	void OnApplicationFocus() {
		
	}

	//程序暂停时触发，可以用来保存游戏和记录数据
	void OnApplicationPause() {
		
	}

	/// <summary>
	/// Empty per-frame callback; all work happens once in Start.
	/// </summary>
	void Update () {

	}
}
