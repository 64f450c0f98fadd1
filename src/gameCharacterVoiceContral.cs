/*
 * Runs a listen-and-pick game: a character's voice plays and the player picks it from up to four
 * labels. OnEnable plays the base tip clip, then Init loads the day's tasks, resets the step and
 * starts PlayFirst. PlayFirst waits for that audio plus half a second before setting question 0.
 * Each question records statistics and starts a voice download whose callback runs InitQuestion.
 * InitQuestion plays the voice and then builds the shuffled labels in InitGrid. AnswerClick judges
 * each click, and a right answer lets the base scoring move on to the next question.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class gameCharacterVoiceContral : gameContralBase
{
    public UILabel step;
    public UIGrid grid;
    public GameObject voiceButton;
    public GameObject characterLabelPrefab;
    public List<GameObject> gridChildren;

    public override void OnEnable()
    {
        base.OnEnable();
        Init();
    }
    void Init()
    {
        // base.Init fills dayContent and answerTempList. Both must be set before SetStep and the
        // questions read them.
        base.Init();
        SetStep(0);

        voiceButton.GetComponent<VoiceButtonContral>().Show();

        StopCoroutine("PlayFirst");
        StartCoroutine("PlayFirst");
    }
    
    IEnumerator PlayFirst()
    {
        // This holds back the first question until the tip clip started by OnEnable has finished.
        while(audio.isPlaying)
        {
            yield return null;
        }

        yield return new WaitForSeconds(0.5f);
        SetQuestion(0);
    }

    void SetStep(int index)
    {
        step.text=index.ToString()+"/"+dayContent.TodayTask.Count;
    }
    public override void SetQuestion(int index)
    {
        base.SetQuestion(index);

        nowIndex=index;
        SetStep(index+1);

        nowCharacter=dayContent.TodayTask[index];
        StudentStatisticsManager studentStatisticsManager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>();
        studentStatisticsManager.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.answerCount,nowCharacter,0);
        studentStatisticsManager.StartCharacterTime();

        // This stops every coroutine on this component, including a grid still being built for the
        // previous question and the base PlayWrongSound.
        StopAllCoroutines();
        // The completion method is passed by name, and LoadCharacterComplete is the entry point
        // that starts building the question.
        StartCoroutine(downloadService.loadCharacterVoice(nowCharacter,"LoadCharacterComplete"));
    }

    void LoadCharacterComplete()
    {
        StartCoroutine("InitQuestion");
    }

    /// <summary>
    /// The list holds the correct character plus up to three others with a different Id, so at most
    /// four labels appear. With only two tasks, only one distractor exists and two labels show.
    /// </summary>
    void InitAnswerList()
    {
        answerList=new List<Character>();
        answerList.Add(nowCharacter);

        int distractorCount=0;
        answerTempList=Util.randomList(answerTempList);
        answerTempList=Util.randomList(answerTempList);
        foreach(Character character in answerTempList)
        {
            if(character.Id!=nowCharacter.Id)
            {
                answerList.Add(character);
                distractorCount++;
                if(distractorCount>=3)
                    return;
            }
        }
    } 

    IEnumerator InitQuestion()
    {
        voiceButton.GetComponent<VoiceButtonContral>().Character=nowCharacter;
        voiceButton.GetComponent<VoiceButtonContral>().ShowContent();
        voiceButton.GetComponent<VoiceButtonContral>().PlayVoice();

        yield return new WaitForSeconds(0.2f);
        StartCoroutine("InitGrid");
    }

    void RemoveGrid()
    {
        // Earlier labels are destroyed immediately rather than at frame end, so grid.Reposition
        // lays out only the new set.
        if(gridChildren==null)
        {
            gridChildren=new List<GameObject>();
        }
        else
        {
            foreach(GameObject go in gridChildren)
            {
                DestroyImmediate(go);
            }

            gridChildren=new List<GameObject>();
        }     
    }

    void AddCharacterLabel(Character character)
    {
        GameObject newWordButton=(GameObject)Instantiate(characterLabelPrefab);

        newWordButton.transform.parent=grid.gameObject.transform;
        newWordButton.transform.localPosition=Vector3.zero;
        newWordButton.transform.localScale=Vector3.one;
        gridChildren.Add(newWordButton);

        newWordButton.GetComponent<CharacterLabelButtonContral>().Character=character;
        newWordButton.GetComponent<CharacterLabelButtonContral>().clickTarget=gameObject;
        newWordButton.GetComponent<CharacterLabelButtonContral>().clickFunction="AnswerClick";
        newWordButton.GetComponent<CharacterLabelButtonContral>().Show();
        grid.Reposition();
    }
    public void AnswerClick(GameObject go)
    {
        Character character=go.GetComponent<CharacterLabelButtonContral>().Character;
        // Answers match by Id, not by object reference.
        if(character.Id==nowCharacter.Id)
        {
            StudentStatisticsManager studentStatisticsManager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>();
            studentStatisticsManager.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.rightCount,nowCharacter,0);
            studentStatisticsManager.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.answerTime,nowCharacter,studentStatisticsManager.EndCharacterTime());

            go.GetComponent<CharacterLabelButtonContral>().Right();
            Right();
        }
        else
        {
            StudentStatisticsManager studentStatisticsManager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>();
            // A wrong pick adds to answerCount again. Setting the question already counted one, so
            // two wrong picks before the right one leave a count of 3.
            studentStatisticsManager.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.answerCount,nowCharacter,0);
            go.GetComponent<CharacterLabelButtonContral>().Wrong();
            Wrong();
        }
    }
    public void PreQuestion()
    {    
        // At the first question the index stays at 0 and the question is not reloaded.
        nowIndex--;
        if(nowIndex<0)
        {
            nowIndex=0;
            return;
        }  
        SetQuestion(nowIndex);       
    }

    IEnumerator InitGrid()
    {
        RemoveGrid();
        InitAnswerList();
        // The correct answer was added first, so the list is shuffled to move it away from the
        // first slot.
        answerList=Util.randomList(answerList);
        answerList=Util.randomList(answerList);
        foreach(Character character in answerList)
        {
            AddCharacterLabel(character);
            // Labels appear one at a time, 0.2 seconds apart.
            yield return new WaitForSeconds(0.2f);     
        }

    }

    void Update ()
    {
	
	}
}
