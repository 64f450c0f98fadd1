/*
 * Runs a sentence-completion quiz over dayContent.TodayTask, one character per question. OnEnable
 * resets the step label, shows the voice button and starts PlayFirst, which waits for current
 * audio, plays the tip clip and opens question 0. SetQuestion records an attempt, starts the
 * answer timer and downloads the character with LoadCharacterComplete as the callback. That
 * callback starts InitQuestion, which plays the sentence voice and then runs InitAnswer to spawn
 * the answer buttons 0.7 seconds apart. AnswerClick scores each tap and passes the result to the
 * base class.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class gameSentenceChoiceContral : gameContralBase {

	public UILabel step;
	public GameObject voiceButton;
	public GameObject sentenceSectButtonPrefab;
	public List<GameObject> answerObjList;
	public List<GameObject> fireworksList;
	/// <summary>
	/// Section index returned by the voice button's setCharacter. The right answer's button shows
	/// this section and, when tapped, moves under the sect at this index.
	/// </summary>
	public int nowSentenceSectIndex;

	// Use this for initialization
	public override void OnEnable() {
		base.OnEnable ();
		Init ();
	}

	private void Init() {
		base.Init();
		SetStep(0);
		voiceButton.GetComponent<SentenceVoiceButtonContral>().Show();
		// Stopping by name first keeps a re-enable from running two PlayFirst sequences at once.
		StopCoroutine("PlayFirst");
		StartCoroutine("PlayFirst");
	}
	
	private IEnumerator PlayFirst() {
		if (firstTipClip != null) {
			while(this.audio.isPlaying) {
				yield return null;
			}
			this.audio.clip = tipClip;
			this.audio.Stop();
			this.audio.Play();
		}
		yield return new WaitForSeconds(0.5f);
		SetQuestion(0);
	}
	
	
	private void SetStep(int index) {
		// Example: index 0 with 5 tasks shows "0/5" before the first question loads; InitQuestion
		// later passes nowIndex + 1, giving "1/5".
		step.text = index + "/" + dayContent.TodayTask.Count;
	}
	
	public override void SetQuestion(int index) {
		base.SetQuestion (index);
		nowIndex = index;
		StudentStatisticsManager studentStatisticsManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>();

		nowCharacter = dayContent.TodayTask[index];
		studentStatisticsManager.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.answerCount, nowCharacter, 0f);

		studentStatisticsManager.StartCharacterTime ();
		// Cancels the previous question's coroutines, such as a pending InitAnswer, so buttons for
		// an old character are not added after the new download starts.
		StopAllCoroutines();
		StartCoroutine(downloadService.loadCharacterInSentenceGame(nowCharacter, "LoadCharacterComplete"));
	}
	
	private void LoadCharacterComplete() {
		StartCoroutine("InitQuestion");
	}
	
	private void InitAnswerList() {
		// The current character goes first, then at most two others whose Id differs, taken from
		// the shuffled answerTempList. With [A, B, C, D] and A current, two of B, C and D follow;
		// a list with fewer other characters gives fewer answers.
		answerList = new List<Character>();
		answerList.Add(nowCharacter);
		int count = 0;
        answerTempList = Util.randomList<Character>(answerTempList);
        answerTempList = Util.randomList<Character>(answerTempList);
        foreach (Character c in answerTempList)
        {
            if (c.Id != nowCharacter.Id)
            {
                answerList.Add(c);
                count++;
                if (count >= 2)
                {
                    break;
                }
            }
        }
	}
	
	private IEnumerator InitQuestion() {

		// From the second question on, this waits for the voice replay that a right answer in
		// AnswerClick starts.
		if (nowIndex > 0) {
			while(voiceButton.audio.isPlaying) {
				yield return null;
			}
		}

		while(this.audio.isPlaying) {
			yield return null;
		}
		yield return new WaitForSeconds(0.5f);
		SetStep(nowIndex + 1);

		nowSentenceSectIndex = voiceButton.GetComponent<SentenceVoiceButtonContral>().setCharacter(nowCharacter);
		voiceButton.GetComponent<SentenceVoiceButtonContral>().PlayVoice();

		yield return new WaitForSeconds(0.2f);

		StartCoroutine("InitAnswer");
	}
	
	private void RemoveAnswers() {
		if (answerObjList == null) {
			answerObjList = new List<GameObject>();
		} else {
			foreach(GameObject go in answerObjList) {
				// DestroyImmediate removes the old buttons within this frame, before InitAnswer
				// adds the new ones.
				Object.DestroyImmediate(go);
			}
			answerObjList = new List<GameObject>();
		}
	}
	

	public void AnswerClick(GameObject go) {
		Character c = go.GetComponent<SentenceSectButtonContral>().character;
		// A right tap records rightCount and the elapsed time, hides the other buttons and slides
		// this one over 1 second to 35 units below the matching sect. A wrong tap records another
		// answerCount, so answerCount counts attempts.
		if (c.Id == nowCharacter.Id) {
			go.GetComponent<SentenceSectButtonContral>().Right();

			StudentStatisticsManager studentStatisticsManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>();
			studentStatisticsManager.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.rightCount, nowCharacter, 0);
			studentStatisticsManager.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.answerTime, nowCharacter, studentStatisticsManager.EndCharacterTime());
			
			List<GameObject> nowSects = voiceButton.GetComponent<SentenceVoiceButtonContral>().sects;
			
			// fireworkIndex follows the position in answerObjList, which matches the fireworksList slot
			// AddAnswer used for that button. For example, the right answer added third fires
			// fireworksList[2].
			int fireworkIndex = 0;
			foreach(GameObject obj in answerObjList) {
				if (obj.GetComponent<SentenceSectButtonContral>().character.Id != nowCharacter.Id) {
					obj.SetActive(false);
				} else {
					Vector3 localPosition = nowSects[nowSentenceSectIndex].transform.localPosition;
					TweenPosition.Begin(obj, 1, new Vector3(localPosition.x, localPosition.y - 35, localPosition.z));
					
					fireworksList[fireworkIndex].GetComponent<FireworkAnimation>().PlayAnim();
					voiceButton.GetComponent<SentenceVoiceButtonContral>().PlayVoice();
				}
				fireworkIndex++;
			}
			base.Right();
		} else {
            StudentStatisticsManager studentStatisticsManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STATISTICSMANAGER).GetComponent<StudentStatisticsManager>();
            studentStatisticsManager.AddCharacterStatistics(StudentStatisticsManager.CharacterCountType.answerCount, nowCharacter, 0);
			go.GetComponent<SentenceSectButtonContral>().Wrong();
			base.Wrong();
		}
	}
	
	public void PreQuestion() {
		// Example: at nowIndex 0 the decrement gives -1, which is clamped back to 0 with no
		// reload; at 3 it reloads question 2.
		nowIndex--;
		if (nowIndex < 0) {
			nowIndex = 0;
		} else {
			SetQuestion(nowIndex);
		}
	}
	
	private void AddAnswer(Character character, int index) {
		GameObject go = (GameObject)Instantiate(sentenceSectButtonPrefab);
		go.transform.parent = this.gameObject.transform;
		// x comes from fireworksList[index], so fireworksList needs an entry for every answer (up
		// to three); y is fixed at 150.
		go.transform.localPosition = new Vector3(fireworksList[index].transform.localPosition.x, 150, 0);
		go.transform.localScale = Vector3.one;
		int sectIndex = 0;
		if (character.Id == nowCharacter.Id) {
			sectIndex = nowSentenceSectIndex;
		} else {
			// Random.Range with ints excludes the upper bound, so a wrong answer shows section 0,
			// 1 or 2.
			sectIndex = Random.Range(0, 3);
		}
		go.GetComponent<SentenceSectButtonContral>().SetSentenceSect(character, sectIndex);
		go.GetComponent<SentenceSectButtonContral>().clickTarget = this.gameObject;
		go.GetComponent<SentenceSectButtonContral>().clickFunction = "AnswerClick";
		go.GetComponent<SentenceSectButtonContral>().Show();
		answerObjList.Add(go);
	}
	
	private string GetSectString(int index, Character character) {
		// Indexes 0 to 3 select Section1 to Section4; any other index falls back to Section1.
		if (index == 0) {
			return character.Sentence.Section1;
		} else if (index == 1) {
			return character.Sentence.Section2;
		} else if (index == 2) {
			return character.Sentence.Section3;
		} else if (index == 3) {
			return character.Sentence.Section4;
		} else {
			return character.Sentence.Section1;
		}
	}
	
	private int GetOtherAnswerIndex(Character character, int from) {
		// Picks a random section in [from, 2] whose text differs from the right answer's section,
		// retrying from from + 1 on a match. Once from reaches 3 it returns 3 unchecked, so from 2
		// with a match gives 3.
		if (from >= 3) {
			return 3;
		}
		
		int nowSection = Random.Range(from, 3);
		if (GetSectString(nowSection, character).Equals(GetSectString(nowSentenceSectIndex, nowCharacter))) {
			return GetOtherAnswerIndex(character, from + 1);
		} else {
			return nowSection;
		}
	}
	
	private IEnumerator InitAnswer() {
		RemoveAnswers();
		InitAnswerList();

        // InitAnswerList puts the right answer first, so shuffling moves it into a random slot.
        answerList = Util.randomList<Character>(answerList);
        answerList = Util.randomList<Character>(answerList);
        answerList = Util.randomList<Character>(answerList);

		int count = 0;
		Debug.Log(answerList.Count);
		foreach(Character character in answerList) {
			AddAnswer(character, count);
			count++;
			yield return new WaitForSeconds(0.7f);
		}
	}
	
	void Update () {
		
	}
}
