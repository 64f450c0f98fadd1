/*
 * Makes a sentence-section answer button. SetSentenceSect stores the character and shows one
 * section of its sentence. SendSelf reports clicks to clickTarget by name. Wrong shakes every
 * child ShakeAnimation, while Right plays nothing. Both disable the collider, so the button
 * answers once.
 */
using UnityEngine;

public class SentenceSectButtonContral : MonoBehaviour 
{
    public UILabel text;
    public Character character;

    public GameObject clickTarget;
    public string clickFunction;

    public void SetSentenceSect(Character value,int i)
    {
        character = value;
        // i selects Section1 to Section4 for values 0 to 3. Any other value stores the character
        // but leaves the label text unchanged.
        if(i==0)
        {
            text.text=character.Sentence.Section1;
        }
        else if(i==1)
        {
            text.text=character.Sentence.Section2;
        }
        else if(i==2)
        {
            text.text=character.Sentence.Section3;
        }
        else if(i==3)
        {
            text.text=character.Sentence.Section4;
        }
    }

    public void Wrong()
    {
        ShakeAnimation[] anims=GetComponentsInChildren<ShakeAnimation>();
        foreach(ShakeAnimation anim in anims)
        {
            anim.PlayAnim();
        }
        GetComponent<BoxCollider>().enabled=false;
    }

    public void Right()
    {
        GetComponent<BoxCollider>().enabled=false;
    }

    public void SendSelf()
    {
        clickTarget.SendMessage(clickFunction,this.gameObject,SendMessageOptions.DontRequireReceiver);
    }

    public void Show()
    {
        GetComponent<GrowUpAnimation>().PlayAnim();
    }

	void Start () 
	{
	}
	
	void Update () 
	{	
	}
}
