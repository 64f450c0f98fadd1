/*
 * Makes a character label answer button. Setting Character writes its Source to the label, and
 * Show grows it in. SendSelf reports this object to clickTarget by the clickFunction name. Right
 * or Wrong plays the matching child animation and then disables the BoxCollider, so the button
 * takes no further clicks.
 */
using UnityEngine;

public class CharacterLabelButtonContral : MonoBehaviour
{

    public UILabel zi;
    Character character;

    public GameObject clickTarget;
    public string clickFunction;

    public Character Character
    {
        get { return character; }
        set { character = value;zi.text=character.Source;}
    }

    public void Show()
    {
        GetComponentInChildren<GrowUpAnimation>().PlayAnim();
    }

    public void Wrong()
    {
        GetComponentInChildren<ShakeAnimation>().PlayAnim();
        GetComponent<BoxCollider>().enabled=false;
    }

    public void Right()
    {
        GetComponentInChildren<ShowRightMarkAnimation>().ShowMark();
        GetComponentInChildren<CheckAnimation>().PlayAnim();
        GetComponent<BoxCollider>().enabled=false;
    }

    public void SendSelf()
    {
        clickTarget.SendMessage(clickFunction,this.gameObject,SendMessageOptions.DontRequireReceiver);
    }

	void Start ()
    {
	
	}
	
	void Update ()
    {
	
	}
}
