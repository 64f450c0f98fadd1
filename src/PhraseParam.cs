using UnityEngine;
/// <summary>
/// The main asset of a phrase voice bundle.
/// </summary>
public class PhraseParam : MonoBehaviour
{
    public AudioClip voice;
}
