using UnityEngine;
/// <summary>
/// The main asset of a situation bundle: a scene with its sentence, read when PlaySentence is
/// called; the card window that shows the scene is told when the reading ends.
/// </summary>
public class SituationContral : MonoBehaviour
{
    public void PlaySentence()
    {
        textAnim sentence = GetComponentInChildren<textAnim>();
        if (sentence != null)
        {
            sentence.target = GetComponentInParent<situationCardWindowContral>().gameObject;
            sentence.method = "ShowButton";
            sentence.PlayVoice();
        }
    }
}
