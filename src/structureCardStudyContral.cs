/*
 * Drives structure card study over a paged character grid. Each enable reads the current day, sets
 * up button states, shows page 1 and sets the step to 0. After half a second it starts the first
 * button if no character is current. ShowContent counts a study, passes the character's Id to the
 * mission manager and moves the studying mark. It then updates the step and gives the character to
 * the structure card window to show.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class structureCardStudyContral : studyContralBase
{

    public CharactersGridContral charactersGridContral;
    public Character nowCharacter;

    public UILabel step;

    public StructureCardWindowContral structureCardWindowContral;

    // Use this for initialization

    void OnEnable()
    {
        Init();
    }

    void OnDisable()
    {
    }

    void InitButtonStates()
    {
        // States are built only when missing or empty, so an existing list keeps its marks across
        // enables.
        if (buttonStates == null || buttonStates.Count == 0)
        {
            buttonStates = new List<StudyCharacterButtonContral.State>();
            for (int i = 0; i < dayContent.TodayTask.Count; i++)
            {
                buttonStates.Add(StudyCharacterButtonContral.State.unStudy);
            }
        }
    }

    void Init()
    {
        dayContent = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWDAY) as DayContent;
        InitButtonStates();
        charactersGridContral.Characters = dayContent.TodayTask;
        charactersGridContral.ShowPage(1);
        SetStep("0");
        StopCoroutine("PlayFirst");
        StartCoroutine("PlayFirst");
    }

    IEnumerator PlayFirst()
    {
        yield return new WaitForSeconds(0.5f);
        // A null or empty Id means nothing has been shown yet.
        if (nowCharacter.Id == null || nowCharacter.Id.Equals(string.Empty))
        {
            charactersGridContral.nowGridChildren[0].GetComponentInChildren<StudyCharacterButtonContral>().gameObject.SendMessage("LoadAssetBundle");
        }
    }

    void SetStep(string index)
    {
        step.text = index + "/" + dayContent.TodayTask.Count;
    }

    public void SetCharacterButtonState()
    {
        // The 1-based string from GetCharacterIndex becomes a list index: "2" maps to
        // buttonStates[1].
        int nowIndex = int.Parse(GetCharacterIndex(nowCharacter)) - 1;
        int forIndex = 0;
        // Looping over a ToArray copy allows entries of buttonStates to be set during the loop.
        foreach (StudyCharacterButtonContral.State state in buttonStates.ToArray())
        {
            if (state == StudyCharacterButtonContral.State.studying)
            {
                buttonStates[forIndex] = StudyCharacterButtonContral.State.learned;
            }
            forIndex++;
        }
        buttonStates[nowIndex] = StudyCharacterButtonContral.State.studying;
        charactersGridContral.gameObject.SendMessage("RefreshButtons");
    }

    void ShowContent(Character character)
    {
        nowCharacter = character;
        StudentStatisticsManager statisticsManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>();
        statisticsManager.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.studyCount, character, 0);
        MissionManager missionManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MISSION).GetComponent<MissionManager>();
        // Besides the study count, each shown character's Id is handed to the mission manager
        // through AddWriteId.
        missionManager.AddWriteId(character.Id);
        SetCharacterButtonState();
        SetStep(GetCharacterIndex(character));
        structureCardWindowContral.Character = nowCharacter;
        structureCardWindowContral.ShowContent();
    }

    /// <summary>
    /// This private Start hides the base one, so it must call base.Start to get the bundle manager
    /// lookup and the title update.
    /// </summary>
    void Start()
    {
        base.Start();
    }

    void Update()
    {
    }
}
