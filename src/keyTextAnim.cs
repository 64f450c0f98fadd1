/*
 * Animates one highlighted key-word label. Start copies the label's text and resting position,
 * then InitLabel applies a shared font and wraps the text in an NGUI colour tag. PlayVoice removes
 * the parent textAnim's pointer and plays this word's clip. For the clip's length, the label
 * scales up and shifts, shaped by textCurve.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class keyTextAnim : MonoBehaviour {

    public string keyText;

    public UILabel keyLabel;

    public AnimationCurve textCurve = AnimationCurve.Linear(0, 0, 1, 1);

    public float x = 10f;

    public float y = 20f;

    public Vector3 keyPosition;

    public string keyColorString = "ff0000";

    public AudioClip voice;

    // Use this for initialization
    void Start()
    {
        // textAnim.IsReady waits until keyText is non-empty, which this line makes true.
        keyText = keyLabel.text;
        keyPosition = transform.localPosition;
        InitLabel();
    }

    public void Reset()
    {
        if (GetComponent<TweenScale>() != null)
        {
            GetComponent<TweenScale>().enabled = false;
        }
        if (GetComponent<TweenPosition>() != null)
        {
            GetComponent<TweenPosition>().enabled = false;
        }
        transform.localScale = Vector3.one;
        transform.localPosition = keyPosition;
    }

    public void PlayTextAnim(float time)
    {
        Reset();
        TweenScale scale = TweenScale.Begin(this.gameObject, time, new Vector3(1.5f, 1.5f, 1f));
        // For example, with keyPosition (100, 50), x = 10 and y = 20, the target is (90, 60) with
        // z = 0.
        TweenPosition pos = TweenPosition.Begin(this.gameObject, time, new Vector3(keyPosition.x - x, keyPosition.y + y - 10));
        scale.animationCurve = textCurve;
        pos.animationCurve = textCurve;
    }

    public void PlayVoice()
    {
        GetComponentInParent<textAnim>().DestroyPoint();
        // Stopping before Play restarts the clip from the beginning if it was already playing.
        audio.clip = voice;
        audio.Stop();
        audio.Play();
        PlayTextAnim(voice.length);
    }

    public void InitLabel()
    {
        GameObject fontObject = Resources.Load("Fonts/FZKT_FIX") as GameObject;
        keyLabel.SetFont(fontObject.GetComponent<UIFont>());
        keyLabel.color = Color.white;
        // NGUI colour markup: the default gives "[ff0000]" + word + "[-]", and the closing tag
        // ends the colour.
        keyLabel.text = "[" + keyColorString + "]" + keyText + "[-]";
    }

    void OnEnable()
    {
    }

    void Update()
    {

    }
}
