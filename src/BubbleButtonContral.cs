/*
 * Makes a bubble answer button that shows a character, rides along with an anchor while it pops
 * in, then drifts to its own slot. Show picks a random background and stops any running
 * TweenPosition. It also sets isFollowPos, so Update copies pos's world position every frame, and
 * registers MoveTo as the RoundZoomOut finish callback. MoveTo clears the flag and tweens to posTo
 * over 3 seconds. Clicks reach clickTarget through SendSelf. Right and Wrong play feedback and
 * disable the collider so the bubble answers once.
 */
using UnityEngine;

public class BubbleButtonContral : MonoBehaviour 
{
    public GameObject pos;
    public GameObject posTo;


    public UISprite background;
    public GameObject clickTarget;
    public string clickFunction;
    public UILabel zi;
    Character character;

    public Character Character
    {
        get { return character; }
        // The setter needs zi assigned and a non-null value, because it writes the character's
        // Source to the label at once.
        set { character = value;zi.text=character.Source;}
    }
    
    void Start () 
    {
	}

    void OnEnable()
    {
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
        GetComponentInChildren<ShowRightMarkAnimation>().ShowMark();
        GetComponentInChildren<CheckAnimation>().PlayAnim();
        GetComponent<BoxCollider>().enabled=false;
    }

    public void SendSelf()
    {
        clickTarget.SendMessage(clickFunction,this.gameObject,SendMessageOptions.DontRequireReceiver);
    }

    void RandomBackground()
    {
        // The integer overload of Random.Range excludes its maximum, so i is 1 to 5 and each value
        // has a case.
        int i=Random.Range(1, 6);
        switch(i)
        {
            case 1:background.spriteName="游戏-组词游戏（泡泡机）-粉";break;
            case 2:background.spriteName="游戏-组词游戏（泡泡机）-红";break;
            case 3:background.spriteName="游戏-组词游戏（泡泡机）-黄";break;
            case 4:background.spriteName="游戏-组词游戏（泡泡机）-蓝";break;
            case 5:background.spriteName="游戏-组词游戏（泡泡机）-绿";break;
        }
    }

    public void Show()
    {
        RandomBackground();
        if(GetComponent<TweenPosition>()!=null)
        {
            GetComponent<TweenPosition>().enabled=false;
        }
        isFollowPos=true;
        GetComponent<RoundZoomOut>().PlayAnim();
        GetComponent<RoundZoomOut>().finishCallTarget=this.gameObject;
        GetComponent<RoundZoomOut>().finishCallMethod="MoveTo";
            
    }
    public bool isFollowPos=true;

    public void MoveTo()
    {
        // Following must stop before the tween starts, or Update would snap the bubble back to pos
        // every frame.
        isFollowPos=false;
        TweenPosition.Begin(gameObject,3,posTo.transform.localPosition);
    }
	// Update is called once per frame
	void Update () {
        if(isFollowPos)
            transform.position=pos.transform.position;
	}
}
