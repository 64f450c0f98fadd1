/*
 * Manages a sentence label whose key words are separate keyTextAnim children. Start stores the
 * plain sentence and runs IsReady, which waits until every key word has captured its text before
 * InitLabel colours the labels. PlaySelfVoice plays the sentence clip and afterwards shows a
 * pointer prefab above the firstIndex key word. PlayVoice fires the UIEventTrigger's click and
 * messages target once the voice length has passed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(AudioSource))]
public class textAnim : situationAnimBase {

    public UILabel backLabel;

    public string backText;

    public List<keyTextAnim> keyLabels;

    public AudioClip voice;

    public GameObject target;

    public string method;

    public int firstIndex;

    public GameObject point;

    public string keyShadowColorString = "efefef";

    public string backColorString = "000000";

    // Use this for initialization
    void Start()
    {
        backText = backLabel.text;

        // 先处理好backLabel
        backLabel.MakePixelPerfect();

        // Stopping first ensures only one IsReady coroutine runs.
        StopCoroutine("IsReady");
        StartCoroutine("IsReady");
    }

    IEnumerator IsReady()
    {
        bool ready = false;
        while (!ready)
        {
            ready = true;
            foreach (keyTextAnim keyText in keyLabels)
            {
                // A key word whose own Start has not run yet is filled here. The loop repeats once
                // per frame until a full pass finds no empty text.
                if (keyText.keyText == string.Empty)
                {
                    keyText.keyText = keyText.keyLabel.text;
                    keyText.keyLabel.MakePixelPerfect();
                    ready = false;
                    break;
                }
            }
            // The coroutine yields even on the final pass, so InitLabel runs at least one frame
            // after Start.
            yield return null;
        }
        InitLabel();
    }



    public void Reset()
    {
    }

    public void PlayVoice()
    {
        GetComponent<UIEventTrigger>().SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        CancelInvoke("Finish");
        // Cancelling first restarts the delay, so Finish fires voice.length seconds after the most
        // recent call.
        Invoke("Finish", voice.length);
    }

    public void DestroyPoint()
    {
        if (point != null)
        {
            Destroy(point);
        }
    }

    public void ShowPoint()
    {
        DestroyPoint();
        // The old pointer is destroyed first, so at most one pointer exists.
        point = Instantiate(Resources.Load("Prefabs/item/point")) as GameObject;
        GameObject keyObject = keyLabels[firstIndex].gameObject;
        Vector3 pos = keyObject.transform.localPosition;
        point.transform.parent = transform;
        // The pointer sits 50 units above the key word's local position. This lines up only when
        // the key word's parent is this object.
        point.transform.localPosition = new Vector3(pos.x, pos.y + 50);
        point.transform.localScale = Vector3.one;
    }

    public void PlaySelfVoice()
    {
        audio.clip = voice;
        audio.Stop();
        audio.Play();
        CancelInvoke("ShowPoint");
        Invoke("ShowPoint", voice.length);
    }

    void Finish()
    {
        target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
    }

    void InitLabel()
    {
        GameObject fontObject = Resources.Load("Fonts/FZKT_FIX") as GameObject;
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);
        foreach (UILabel label in labels)
        {
            label.SetFont(fontObject.GetComponent<UIFont>());
            label.color = Color.white;
            // The back label is skipped here because it is rebuilt below from backText.
            if (label != backLabel)
            {
                label.text = "[" + backColorString + "]" + label.text + "[-]";
            }
            label.MakePixelPerfect();
        }

        backLabel.text = backText;
        foreach (keyTextAnim key in keyLabels)
        {
            // Replace marks every occurrence, including ones inside other words. For example, "a
            // cat" with key "cat" becomes "a [efefef]cat[-]" and then "[000000]a
            // [efefef]cat[-][-]".
            backLabel.text = backLabel.text.Replace(key.keyText, "[" + keyShadowColorString + "]" + key.keyText + "[-]");
        }
        backLabel.text = "[" + backColorString + "]" + backLabel.text + "[-]";

        NGUITools.MakePixelPerfect(backLabel.transform);
    }

    void OnEnable()
    {
        // A GrowUpAnimation is required on this object. Each enable reapplies the font but not the
        // colours.
        GetComponent<GrowUpAnimation>().PlayAnim();
        GameObject fontObject = Resources.Load("Fonts/FZKT_FIX") as GameObject;
        UILabel[] labels = GetComponentsInChildren<UILabel>(true);
        foreach (UILabel label in labels)
        {
            label.SetFont(fontObject.GetComponent<UIFont>());
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
