using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// The main asset of a write bundle: a character's strokes in order. PlayAll shows them one after
/// another, PlayCombos adds the next stroke, PlayCombosToStart takes the last one back,
/// PlayAllCombosWithoutStruct shows them all at once and PlayCombosStart starts again from none.
/// </summary>
public class WriteSequenceWithStructrue : MonoBehaviour
{
    public List<GameObject> strokes;
    public float strokeTime = 0.5f;
    public int nowIndex;

    void OnEnable()
    {
        PlayCombosStart();
    }

    public void PlayAll()
    {
        StopCoroutine("PlayStrokes");
        StartCoroutine("PlayStrokes");
    }

    IEnumerator PlayStrokes()
    {
        ShowStrokes(0);
        while (nowIndex < strokes.Count)
        {
            PlayCombos();
            yield return new WaitForSeconds(strokeTime);
        }
    }

    public void PlayCombos()
    {
        if (nowIndex < strokes.Count)
        {
            strokes[nowIndex].SetActive(true);
            nowIndex++;
        }
    }

    public void PlayCombosToStart()
    {
        StopCoroutine("PlayStrokes");
        ShowStrokes(Mathf.Max(0, nowIndex - 1));
    }

    public void PlayAllCombosWithoutStruct()
    {
        StopCoroutine("PlayStrokes");
        ShowStrokes(strokes.Count);
    }

    public void PlayCombosStart()
    {
        StopCoroutine("PlayStrokes");
        ShowStrokes(0);
    }

    // Shows the first count strokes and hides the rest.
    void ShowStrokes(int count)
    {
        nowIndex = count;
        for (int i = 0; i < strokes.Count; i++)
        {
            strokes[i].SetActive(i < count);
        }
    }
}
