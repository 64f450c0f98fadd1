using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// The main asset of a poem bundle: the poem's characters and its reading. PlaySound plays the
/// reading (silently when playSound is false, for reading along) and sends eventMethod with each
/// character to eventReceiver as the reading reaches it.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class TextReadContral : MonoBehaviour
{
    public bool playSound = true;
    public List<GameObject> characters;
    public GameObject eventReceiver;
    public string eventMethod;

    public void PlaySound()
    {
        audio.Stop();
        audio.mute = !playSound;
        audio.Play();
        StopCoroutine("ReadCharacters");
        StartCoroutine("ReadCharacters");
    }

    IEnumerator ReadCharacters()
    {
        float step = characters.Count == 0 ? 0 : audio.clip.length / characters.Count;
        foreach (GameObject character in characters)
        {
            if (eventReceiver != null)
            {
                eventReceiver.SendMessage(eventMethod, character, SendMessageOptions.DontRequireReceiver);
            }
            yield return new WaitForSeconds(step);
        }
    }
}
