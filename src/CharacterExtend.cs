using UnityEngine;
/// <summary>
/// The main asset of a character bundle: the character's voice and its flash card picture.
/// </summary>
public class CharacterExtend : MonoBehaviour
{
    public AudioClip voice;
    public Texture card;
}
