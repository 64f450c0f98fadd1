/*
 * Drives a study screen that lists the day's characters in a grid and shows an associate card for
 * the chosen one. Each enable reads the current DayContent from the global parameters, shows the
 * grid's first page and resets the step label. After half a second it asks the first grid button
 * to load its bundle if no character has been shown yet. ShowContent records a study count, moves
 * the button states along, updates the step and fills the card window. Disabling stops the named
 * coroutines.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class associateCardStudyContral : studyContralBase
{
    public CharactersGridContral charactersGridContral;
    public Character nowCharacter;
    public UILabel step;
    public AssociateCardWindowContral associateCardWindowContral;
    void Start()
    {
        if (assetBundleManager == null)
            assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
    }
    void OnEnable()
    {
        Init();
    }
    void OnDisable()
    {
        StopCoroutines();
    }
    private void StopCoroutines()
    {
        StopCoroutine("AddPhraseToGrid");
        StopCoroutine("PlayFirst");
        StopCoroutine("GifAnimation");
    }
    private void InitButtonStates()
    {
        // Existing states are kept across enables, so progress survives reopening the screen. The
        // list is sized from TodayTask only when it is first built or empty.
        if(buttonStates==null || buttonStates.Count==0)
        {
            buttonStates=new List<StudyCharacterButtonContral.State>();
            for(int i=0;i<dayContent.TodayTask.Count;i++)
            {
                buttonStates.Add(StudyCharacterButtonContral.State.unStudy);
            }   
        }
    }
    void Init()
    {
        dayContent=GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWDAY) as DayContent;
        InitButtonStates();

        charactersGridContral.Characters=dayContent.TodayTask;
        charactersGridContral.ShowPage(1);
        SetStep("0");

        StopCoroutine("PlayFirst");
        StartCoroutine("PlayFirst");
    }
    
    IEnumerator PlayFirst()
    {
        yield return new WaitForSeconds(0.5f);

        // A null or empty Id means no character has been chosen yet, so the first button is
        // triggered automatically.
        if(nowCharacter.Id==null || nowCharacter.Id.Equals(string.Empty))
        {
            charactersGridContral.nowGridChildren[0].GetComponentInChildren<StudyCharacterButtonContral>().gameObject.SendMessage("LoadAssetBundle");
        }
    }
    void SetStep(string index)
    {
        step.text=index+"/"+dayContent.TodayTask.Count;
    }
    public void SetCharacterButtonState()
    {
        // The index string is treated as 1-based, the same value shown in the step label, so "3"
        // becomes list index 2.
        int nowCharacterIndex=int.Parse(GetCharacterIndex(nowCharacter))-1;
        int i=0;
        // A copy is enumerated, since the list is assigned to inside the loop.
        foreach(StudyCharacterButtonContral.State state in buttonStates.ToArray())
        {
            // Any earlier studying entry becomes learned before the current one is marked. This
            // leaves at most one studying entry once the method finishes.
            if(state==StudyCharacterButtonContral.State.studying)
            {
                buttonStates[i]=StudyCharacterButtonContral.State.learned;
            }
            i++;
        }
        buttonStates[nowCharacterIndex]=StudyCharacterButtonContral.State.studying;

        charactersGridContral.gameObject.SendMessage("RefreshButtons");
    }
    void ShowContent(Character character)
    {
        nowCharacter=character;
        StudentStatisticsManager studentStatisticsManager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>();
        studentStatisticsManager.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.studyCount,nowCharacter,0);

        SetCharacterButtonState();
        SetStep(GetCharacterIndex(character));

        associateCardWindowContral.Character=nowCharacter;
        associateCardWindowContral.ShowContent();
    }
    void Update()
    {
       
    }
}
