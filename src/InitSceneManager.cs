/*
 * Creates and registers the scenes manager only if GlobalParameterDict has none under the SCENES
 * key.
 */
using UnityEngine;

/*
 * 给主场景的mainCamera添加该脚本，如果不存在场景管理器则会初始化
 */
public class InitSceneManager : MonoBehaviour {

	void Start () 
	{
		if (GlobalParameterDict.getGameObjectValue (GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES) == null) {
			// Not marked DontDestroyOnLoad, unlike in InitGlobalGameObject.
			GameObject _ScenesManager = (GameObject)Instantiate(Resources.Load("Prefabs/ScenesManager"));
			GlobalParameterDict.setGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES, _ScenesManager);
		}
	}

	void Update () 
	{

	}
}
