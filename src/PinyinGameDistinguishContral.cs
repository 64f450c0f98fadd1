/*
 * Runs a pick-the-matching-sound round. It waits until nowContent is set, then puts the right
 * answer in questionLabel. It then fills the buttons with that answer plus distinct distractors
 * from answerList, in shuffled order, giving each button the matching resource from nowContent.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PinyinGameDistinguishContral : PinyinGameBaseContrral {

    public UILabel questionLabel;

    public List<PinyinDistinguishVoiceClickButton> buttonList;

    // Use this for initialization
    void Start () {
	
	}

    public override void OnEnable()
    {
        base.OnEnable();
        StopCoroutine("ShowFirst");
        StartCoroutine("ShowFirst");
    }
	
    /// <summary>
    /// Polls once per frame until nowContent is non-null, then shows question 0. OnEnable stops any
    /// earlier run first, so re-enabling never starts two waits.
    /// </summary>
    IEnumerator ShowFirst()
    {
        while (nowContent == null)
        {
            yield return null;
        }
        ShowQuestion(0);
    }

	public override void ShowQuestion (int index)
	{
		base.ShowQuestion (index);
		// An index past the last question leaves the label and buttons as they were.
		if (index >= questionList.Count) {
						return;
				}
		questionLabel.text = nowRightAnswer;

		answerList = Util.randomList (answerList);
		answerList = Util.randomList (answerList);

		List<string> choices = new List<string> ();
		choices.Add (nowRightAnswer);

		// Skips the right answer and the resource's excludeText, and stops once there are as many
		// choices as buttons. If answerList holds fewer usable entries, only the first
		// choices.Count buttons get a new Resource and the rest keep their old one.
		foreach (string s in answerList) {
						if (nowRightAnswer.Equals (s) || s.Equals (nowResource.excludeText)) {
								continue;
						}
						if (choices.Count >= buttonList.Count) {
								break;
						} else {
								choices.Add (s);
						}
				}

		choices = Util.randomList (choices);
		choices = Util.randomList (choices);
		choices = Util.randomList (choices);

		int i = 0;
		foreach (string s in choices) {
						buttonList [i].Resource = nowContent.GetPinyinResource (s);
						i++;
				}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
