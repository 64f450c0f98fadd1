/*
 * Provides the shared base for the quiz games and requires an AudioSource for prompts and
 * feedback. Init must run first: it reads the day's DayContent and copies its tasks into
 * answerTempList. Subclasses call base.SetQuestion to restart the score timer. Right plays a
 * random praise clip, updates the counts and asks scoresContral to call NextQuestion. NextQuestion
 * advances, or shows the score window after the last task. Wrong starts PlayWrongSound, which
 * plays a random effect and then a random wrong voice.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class gameContralBase : MonoBehaviour
{
    public DownloadService downloadService;
    public DayContent dayContent;
    public int nowIndex;
    public Character nowCharacter;

    public List<Character> answerList;
    public List<Character> answerTempList;

    public ScoresContral scoresContral;
    
    public List<AudioClip> rightVoiceList;
    public List<AudioClip> wrongVoiceList;
    public List<AudioClip> wrongSoundEffectList;
    public AudioClip firstTipClip;
    public AudioClip tipClip;
    void Start ()
    {
	}

    public virtual void OnEnable()
    {
        // firstTipClip takes priority when set, and tipClip is used otherwise.
        if(firstTipClip!=null)
        {
            audio.clip=firstTipClip;
        }
        else
        {
            audio.clip=tipClip;
        }
        audio.Stop();
        audio.Play();
    }
    public virtual void ShowScoresWindow()
    {}

    public virtual void SetQuestion(int index)
    {
        scoresContral.fullScoreTime=1f;
        scoresContral.StartCountTime();
    }
    public virtual void Right()
    {
        // After shuffling, element 0 is a random pick. The list must not be empty.
        rightVoiceList=Util.randomList(rightVoiceList);
        // This cancels a pending wrong voice so it cannot cut over the praise clip.
        StopCoroutine("PlayWrongSound");
        
        audio.Stop();
        audio.clip=rightVoiceList[0];
        audio.Play();

        scoresContral.AddAnswerCount();
        scoresContral.AddRightCount();
        scoresContral.AddAnswerTime();
        scoresContral.CalculateScoresWithCallBack(this.gameObject,"NextQuestion");
    }

    public virtual void NextQuestion()
    {
        nowIndex++;
        // With 5 tasks, moving from index 4 to 5 fails this check, so the index is clamped back to
        // 4 and the score window opens.
        if(nowIndex>dayContent.TodayTask.Count-1)
        {
            nowIndex=dayContent.TodayTask.Count-1;
            scoresContral.ShowScoresCharacterGameWindow(dayContent);
            return;
        }
        SetQuestion(nowIndex);    
    }

    public virtual void Wrong()
    {
        StopCoroutine("PlayWrongSound");
        StartCoroutine("PlayWrongSound");
        scoresContral.AddAnswerCount();
    }

    IEnumerator PlayWrongSound()
    {
        wrongSoundEffectList=Util.randomList(wrongSoundEffectList);
        audio.Stop();
        audio.clip=wrongSoundEffectList[0];
        audio.Play();    

        // The wait uses the effect clip's own length, so the voice starts once the effect ends.
        yield return new WaitForSeconds(wrongSoundEffectList[0].length);
        wrongVoiceList=Util.randomList(wrongVoiceList);
        audio.Stop();
        audio.clip=wrongVoiceList[0];
        audio.Play();    
    }

    void InitTempList()
    {
        // A new list is built, so shuffles assigned to answerTempList never replace
        // dayContent.TodayTask itself.
        answerTempList=new List<Character>();
        foreach(Character character in dayContent.TodayTask)
        {
            answerTempList.Add(character);
        }
    }

    public void Init()
    {
        dayContent=GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWDAY) as DayContent;
        InitTempList();
    }

	void Update ()
    {	
	}
}
