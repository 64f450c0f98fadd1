using UnityEngine;
/// <summary>
/// A choice of the distinguish game: plays its pinyin's voice and answers with its text.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class PinyinDistinguishVoiceClickButton : MonoBehaviour
{
    private PinyinResource resource;

    public PinyinResource Resource
    {
        get { return resource; }
        set { resource = value; }
    }

    void OnClick()
    {
        audio.clip = resource.voice;
        audio.Play();
        GetComponentInParent<PinyinGameBaseContrral>().Answer(resource.text);
    }
}
