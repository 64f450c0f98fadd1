using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// The main asset of a write bundle: a character's strokes in order. PlayAll shows them one after
/// another, PlayCombos adds the next stroke and PlayCombosStart starts again from none.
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
        PlayCombosStart();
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

    public void PlayCombosStart()
    {
        StopCoroutine("PlayStrokes");
        nowIndex = 0;
        foreach (GameObject stroke in strokes)
        {
            stroke.SetActive(false);
        }
    }
}
