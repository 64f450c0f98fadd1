using UnityEngine;
/// <summary>
/// A phrase of the character card: shows the phrase and, when clicked, sends clickMethod with the
/// phrase to clickTarget.
/// </summary>
public class PhraseButtonContral : MonoBehaviour
{
    public Character character;
    public GameObject clickTarget;
    public string clickMethod;
    private Phrase phrase;

    public Phrase Phrase
    {
        get { return phrase; }
        set
        {
            phrase = value;
            GetComponent<UILabel>().text = phrase.Text;
        }
    }

    public void Show()
    {
        transform.localScale = Vector3.zero;
        TweenScale.Begin(gameObject, 0.2f, Vector3.one);
    }

    void OnClick()
    {
        if (clickTarget != null)
        {
            clickTarget.SendMessage(clickMethod, phrase, SendMessageOptions.DontRequireReceiver);
        }
    }
}
