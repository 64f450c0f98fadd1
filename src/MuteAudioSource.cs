using UnityEngine;
/// <summary>
/// Mutes the background music while a day's content plays its own sounds, and opens it again.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class MuteAudioSource : MonoBehaviour
{
    public void SetMuteSound()
    {
        GetComponent<AudioSource>().mute = true;
    }

    public void SetOpenSound()
    {
        GetComponent<AudioSource>().mute = false;
    }
}
