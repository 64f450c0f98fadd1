using UnityEngine;
/// <summary>
/// The main asset of a situation bundle: a scene with its sentence, read when PlaySentence is
/// called.
/// </summary>
public class SituationContral : MonoBehaviour
{
    public void PlaySentence()
    {
        textAnim sentence = GetComponentInChildren<textAnim>();
        if (sentence != null)
        {
            sentence.PlayVoice();
        }
    }
}
