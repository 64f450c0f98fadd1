/*
 * A click fetches one character by characterId and wraps it in a DayContent whose study and
 * situation tasks are one shared single-item list. It then starts the download that matches
 * experienceType. When that download reports back through Downloaded, the DayContent is published
 * as the current day and the matching card scene is loaded; the three enum values map to the same
 * three branches in both methods.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// The button of the upgrade window that lets a student try one card kind with one character:
/// fetches the character, downloads its content and loads that card scene.
/// </summary>
public class ExperienceButtonContral : MonoBehaviour
{
    public enum ExperienceType
    {
        associate,
        situation,
        structure
    }
    public ExperienceType experienceType;
    public string characterId;
    public DownloadService downloadService;
    private DayContent dayContent;

    void OnClick()
    {
        DataRequestAPIImp dataRequestAPIImp = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DATAREQUESTAPI).GetComponent<DataRequestAPIImp>();
        StartCoroutine(dataRequestAPIImp.getCharacter(characterId, gameObject, "GetCharacterCallBack"));
    }

    private void GetCharacterCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        // Any code other than "1" stops here, with nothing shown and no download started.
        if (!message.Code.Equals("1"))
        {
            return;
        }
        dayContent = new DayContent();
        dayContent.TodayTask = new List<Character> { ret["info"] as Character };
        // This assigns the same list instance, so a change to one task list shows in the other.
        dayContent.SituationTask = dayContent.TodayTask;
        DayContentObjectContral.StudyType studyType = DayContentObjectContral.StudyType.character;
        if (experienceType == ExperienceType.associate)
        {
            StartCoroutine(downloadService.downloadAssociateCardStudyContent(dayContent, studyType, "Downloaded"));
        }
        else if (experienceType == ExperienceType.situation)
        {
            StartCoroutine(downloadService.downloadSituationCardStudyContent(dayContent, studyType, "Downloaded"));
        }
        else
        {
            StartCoroutine(downloadService.downloadStructureCardStudyContent(dayContent, studyType, "Downloaded"));
        }
    }

    private void Downloaded()
    {
        // Stored before loading so that the card scene and LoadSceneByESC find this day under
        // NowDay.
        GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_NOWDAY, dayContent);
        // Structure is the default and also covers any value not matched below.
        string scene = GlobalStaticParameter.SCENE_STRUCTURE_CARD;
        if (experienceType == ExperienceType.associate)
        {
            scene = GlobalStaticParameter.SCENE_ASSOCIATE_CARD;
        }
        else if (experienceType == ExperienceType.situation)
        {
            scene = GlobalStaticParameter.SCENE_SITUATION_CARD;
        }
        ScenesManager scenesManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>();
        StartCoroutine(scenesManager.loadSceneAsync(scene));
    }
}
