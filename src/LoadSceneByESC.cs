using UnityEngine;
/// <summary>
/// Returns to the main scene on the back key (Escape) or when a scene's last step calls
/// ReturnToMain. The main scene then reopens the day's content, or the book list after a book.
/// </summary>
public class LoadSceneByESC : MonoBehaviour
{
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ReturnToMain();
        }
    }

    public void ReturnToMain()
    {
        ScenesManager scenesManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>();
        DayContent dayContent = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWDAY) as DayContent;
        if (Application.loadedLevelName == GlobalStaticParameter.SCENE_READ)
        {
            scenesManager.executeMethodAfterLoad = "ShowReadAfterRead";
            scenesManager.param = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWREADID);
        }
        else if (dayContent != null)
        {
            scenesManager.executeMethodAfterLoad = "ShowDayContent";
            scenesManager.param = dayContent.DayId;
        }
        StartCoroutine(scenesManager.loadSceneAsync(GlobalStaticParameter.SCENE_MAIN));
    }
}
