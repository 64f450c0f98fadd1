using UnityEngine;
/// <summary>
/// The main asset of a sentence voice bundle.
/// </summary>
public class SentenceParam : MonoBehaviour
{
    public AudioClip voice;
}
