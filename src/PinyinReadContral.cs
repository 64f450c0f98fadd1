/*
 * Shows one row: a whole-text label plus one label per part. The row plays its clips in order,
 * highlighting each part's label while its clip plays, then the whole label on the last clip. Show
 * widens the row from zero and plays without advancing. PlayVoice plays the row and then asks the
 * parent PinyinSpellObject for the next row. Hide collapses the row back to zero width.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class PinyinReadContral : MonoBehaviour {
    public List<AudioClip> clipList;
    public List<string> textList;
    public List<UILabel> labelList;
    public UILabel label;

    public Color mColor = Color.black;
    public Color cColor = Color.red;

    public float speed = 10;

    /// <summary>
    /// Turning the object off and on stops the coroutines running on it, then the row collapses to
    /// zero width, ready for Show.
    /// </summary>
    public void Hide()
    {
        gameObject.SetActive(false);
        gameObject.SetActive(true);
        transform.localScale = new Vector3(0, 1, 1);
    }

    public IEnumerator Show()
    {
        Reset();
        // With speed 10 the row reaches full width in about 0.1 s. The last step may overshoot
        // past 1.
        while (transform.localScale.x < 1)
        {
            transform.localScale = new Vector3(transform.localScale.x + Time.deltaTime * speed, 1, 1);
            yield return null;
        }
        StopCoroutine("PlayVoiceNoNextCoroutine");
        yield return StartCoroutine("PlayVoiceNoNextCoroutine");
    }

    public List<string> TextList
    {
        get { return textList; }
        // Fills labels in order and blanks the extra ones. Example: 3 labels and 2 texts leaves
        // the third label empty.
        set
        {
            textList = value;
            for (int i = 0; i < labelList.Count; i++)
            {
                if (i >= textList.Count)
                {
                    labelList[i].text = string.Empty;
                }
                else
                {
                    labelList[i].text = textList[i];
                }
            }
        }
    }

    public void Reset()
    {
        for (int i = 0; i < labelList.Count; i++)
        {
            labelList[i].color = mColor;
        }
        label.color = mColor;
    }

    public void PlayVoice()
    {
        // Restarts only this sequence. PlayVoiceNoNext also stops PlayVoiceCoroutine, so the two
        // playbacks never overlap.
        StopCoroutine("PlayVoiceCoroutine");
        StartCoroutine("PlayVoiceCoroutine");
    }

    public void PlayVoiceNoNext()
    {
        Reset();
        StopCoroutine("PlayVoiceNoNextCoroutine");
        StopCoroutine("PlayVoiceCoroutine");
        StartCoroutine("PlayVoiceNoNextCoroutine");
    }

    IEnumerator PlayVoiceNoNextCoroutine()
    {
        // Clip i highlights labelList[i]. The last clip highlights the whole label and lifts its
        // depth by 2 until the loop ends. Earlier clips wait one second less than their length so
        // the next one overlaps. The exception is the second-to-last clip when there are more than
        // two, which waits its full length. Example: three 2 s clips wait 1 s, 2 s and 2 s.
        for (int i = 0; i < clipList.Count; i++)
        {
            float waitTime = clipList[i].length;
            if (i == clipList.Count - 1)
            {
                audio.PlayOneShot(clipList[i]);
                for (int j = 0; j < labelList.Count; j++)
                {
                    labelList[j].color = mColor;
                }
                label.color = cColor;
                label.depth += 2;
                yield return new WaitForSeconds(waitTime);
            }
            else
            {
                audio.PlayOneShot(clipList[i]);
                for (int j = 0; j < labelList.Count; j++)
                {
                    if (i == j)
                    {
                        labelList[j].color = cColor;
                    }
                    else
                    {
                        labelList[j].color = mColor;
                    }
                }

                if (i == clipList.Count - 2 && clipList.Count != 2)
                {
                    waitTime = clipList[i].length;
                }
                else
                {
                    waitTime = clipList[i].length - 1;
                }

                yield return new WaitForSeconds(waitTime);
            }
        }
        label.depth -= 2;
        Reset();
    }

    IEnumerator PlayVoiceCoroutine()
    {
        for (int i = 0; i < clipList.Count; i++)
        {
            float waitTime = clipList[i].length;
            if (i == clipList.Count - 1)
            {
                audio.PlayOneShot(clipList[i]);
                for (int j = 0; j < labelList.Count; j++)
                {
                    labelList[j].color = mColor;
                }
                label.color = cColor;
                label.depth += 2;
                yield return new WaitForSeconds(waitTime);
            }
            else
            {
                audio.PlayOneShot(clipList[i]);
                for (int j = 0; j < labelList.Count; j++)
                {
                    if (i == j)
                    {
                        labelList[j].color = cColor;
                    }
                    else
                    {
                        labelList[j].color = mColor;
                    }
                }
                // Unlike the no-advance variant, the second-to-last clip waits its full length
                // even when there are exactly two clips. Example: two 2 s clips wait 2 s and 2 s
                // here, against 1 s and 2 s there.
                if (i == clipList.Count - 2)
                {
                    waitTime = clipList[i].length;
                }
                else
                {
                    waitTime = clipList[i].length - 1;
                }
                
                yield return new WaitForSeconds(waitTime);
            }
        }
        label.depth -= 2;
        // After a one-second pause the parent's PlayNext plays the following row. A
        // PinyinSpellObject must be among this object's parents.
        yield return new WaitForSeconds(1);
        
        GetComponentInParent<PinyinSpellObject>().PlayNext();
    }

	// Use this for initialization
	void Start () {
	
	}
    
    // Update is called once per frame
	void Update () {
	
	}
}
