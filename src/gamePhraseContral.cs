/*
 * Runs a bubble-machine phrase game. The phrase is shown with its character blanked and the phrase
 * voice plays. Up to five character bubbles then pop from the machine one by one and float to
 * their slots. OnEnable plays the base tip clip, and PlayFirst waits through the tips before
 * setting question 0. Each question records statistics and downloads the character's assets, and
 * the callback runs InitQuestion and then InitAnswer. AnswerClick judges each bubble, and a right
 * answer refills the blank and lets the base scoring move on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class gamePhraseContral : gameContralBase
{
    public UILabel step;
    public GameObject voiceButton;
    public GameObject bubbleButtonPrefab;
    public List<GameObject> answerObjList;
    public List<GameObject> positionList;
    public GameObject machine;
    public override void OnEnable()
    {
        base.OnEnable();
        Init();
    }

    void Init()
    {
        base.Init();
        SetStep(0);

        voiceButton.GetComponent<PhraseVoiceButtonContral>().Show();

        StopCoroutine("PlayFirst");
        StartCoroutine("PlayFirst");
    }
    
    IEnumerator PlayFirst()
    {
        // When a first tip was played, tipClip follows it only after it ends.
        if(firstTipClip != null)
        {
            while(audio.isPlaying)
            {
                yield return null;
            }
            audio.clip=tipClip;
            audio.Stop();
            audio.Play();
        }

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

        // This cancels bubbles still being emitted for the previous question, along with the base
        // PlayWrongSound.
        StopAllCoroutines();

        StartCoroutine(downloadService.loadCharacterInPhraseGame(nowCharacter,"LoadCharacterComplete"));
    }

    void LoadCharacterComplete()
    {
        StartCoroutine("InitQuestion");
    }

    /// <summary>
    /// The list holds the correct character plus up to four distractors, so at most five bubbles
    /// appear.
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
                if(distractorCount>=4)
                    return;
            }
        }
    } 

    IEnumerator InitQuestion()
    {
        voiceButton.GetComponent<PhraseVoiceButtonContral>().Character=nowCharacter;
        voiceButton.GetComponent<PhraseVoiceButtonContral>().ShowContent();
        voiceButton.GetComponent<PhraseVoiceButtonContral>().PlayVoice();

        yield return new WaitForSeconds(0.2f);

        StartCoroutine("InitAnswer");
    }

    /// <summary>
    /// Bubbles from the last question are destroyed at once, before new ones are emitted.
    /// </summary>
    void RemoveAnswers()
    {
        if(answerObjList==null)
        {
            answerObjList=new List<GameObject>();
        }
        else
        {
            foreach(GameObject go in answerObjList)
            {
                DestroyImmediate(go);
            }

            answerObjList=new List<GameObject>();
        }     
    }

    public void AnswerClick(GameObject go)
    {
        Character character=go.GetComponent<BubbleButtonContral>().Character;
        if(character.Id==nowCharacter.Id)
        {
            go.GetComponent<BubbleButtonContral>().Right();
            StudentStatisticsManager studentStatisticsManager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>();
            studentStatisticsManager.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.rightCount,nowCharacter,0);
            studentStatisticsManager.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.answerTime,nowCharacter,studentStatisticsManager.EndCharacterTime());
            
            // This restores the full phrase, because the Character setter had replaced the answer
            // with "_".
            voiceButton.GetComponent<PhraseVoiceButtonContral>().phraselLabel.text=nowCharacter.Phrase.Text;
            Right();
        }
        else
        {
            StudentStatisticsManager studentStatisticsManager=GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>();
            studentStatisticsManager.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.answerCount,nowCharacter,0);
            go.GetComponent<BubbleButtonContral>().Wrong();
            Wrong();
        }
    }
    public void PreQuestion()
    {    
        nowIndex--;
        if(nowIndex<0)
        {
            nowIndex=0;
            return;
        }  
        SetQuestion(nowIndex);       
    }
    /// <summary>
    /// Each bubble is parented to this object rather than a grid, and its position comes only from
    /// the follow and tween logic.
    /// </summary>
    void AddAnswer(Character character)
    {
        GameObject go=(GameObject)Instantiate(bubbleButtonPrefab);
        go.transform.parent=this.gameObject.transform;
        go.transform.localPosition=Vector3.zero;
        go.transform.localScale=Vector3.one;

        go.GetComponent<BubbleButtonContral>().Character=character;
        go.GetComponent<BubbleButtonContral>().clickTarget=this.gameObject;
        go.GetComponent<BubbleButtonContral>().clickFunction="AnswerClick";
        
        // Every bubble follows positionList[0] while popping in. The nth bubble then moves to
        // positionList[n], so the first goes to index 1 and the fifth to index 5, and at least six
        // entries are needed.
        go.GetComponent<BubbleButtonContral>().pos=positionList[0];
        go.GetComponent<BubbleButtonContral>().posTo=positionList[answerObjList.Count+1];
        
        go.GetComponent<BubbleButtonContral>().Show();

        // Depth rises by 2 for each earlier bubble, so later bubbles draw on top. The third
        // bubble, emitted at count 2, gets +4.
        go.GetComponentInChildren<UISprite>().depth+=(answerObjList.Count)*2;
        go.GetComponentInChildren<UILabel>().depth+=(answerObjList.Count)*2;

        machine.GetComponent<JellyAnimation>().PlayAnim();
        answerObjList.Add(go);
    }

    IEnumerator InitAnswer()
    {
        RemoveAnswers();
        InitAnswerList();
        answerList=Util.randomList(answerList);
        answerList=Util.randomList(answerList);
        foreach(Character character in answerList)
        {
            AddAnswer(character);
            // Bubbles are emitted 0.7 seconds apart, and the machine jiggles for each one.
            yield return new WaitForSeconds(0.7f);     
        }

    }

    void Update ()
    {
	
	}
}
