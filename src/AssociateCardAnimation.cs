/*
 * Drives a card that pops in from zero scale and then starts a child AssociateAnimPlay. It can
 * also shrink, fade and slide to toPosition, or return to its centre. Start records the card's
 * local position as that centre (mPosition). ShowAndPlay, MoveLeft and MoveCenter each disable
 * running scale and position tweeners first, so a new tween does not compete with an old one.
 * ShowAndPlay hands off to PlayGifs through the scale tween's finish callback.
 */
using UnityEngine;

public class AssociateCardAnimation : AnimationBase {

    public Vector3 mPosition;

    public Vector3 toPosition;

	// Use this for initialization
	void Start () {
        // The card is hidden at zero scale until ShowAndPlay runs. A zero-duration TweenAlpha sets
        // alpha to 1 at once, and sprite colours are reset to opaque white, including on inactive
        // children.
        this.transform.localScale = Vector3.zero;
        TweenAlpha.Begin(this.gameObject, 0f, 1f);
        SpriteRenderer[] renderers = GetComponentsInChildren<SpriteRenderer>(true);
        foreach (SpriteRenderer spriteRenderer in renderers)
        {
            spriteRenderer.color = Color.white;
        }
        // ShowAndPlay and MoveCenter both return the card to this recorded position.
        mPosition = this.transform.localPosition;     
	}

    public void ShowAndPlay()
    {
        if (GetComponent<TweenScale>() != null)
        {
            GetComponent<TweenScale>().enabled = false;
        }
        if (GetComponent<TweenPosition>() != null)
        {
            GetComponent<TweenPosition>().enabled = false;
        }
        this.transform.localPosition = mPosition;
        this.transform.localScale = Vector3.zero;        
        // After 0.5 s at full scale, NGUI calls PlayGifs by name on this object.
        TweenScale scale = TweenScale.Begin(this.gameObject, 0.5f, Vector3.one);
        scale.eventReceiver = this.gameObject;
        scale.callWhenFinished = "PlayGifs";
    }

    public void PlayGifs()
    {
        TweenAlpha.Begin(this.gameObject, 0f, 1f);
        SpriteRenderer[] renderers = GetComponentsInChildren<SpriteRenderer>(true);
        foreach (SpriteRenderer spriteRenderer in renderers)
        {
            spriteRenderer.color = Color.white;
        }
        // An AssociateAnimPlay component must exist among the children.
        GetComponentInChildren<AssociateAnimPlay>().PlayAnim();
    }

    public void MoveLeft()
    {
        if (GetComponent<TweenScale>() != null)
        {
            GetComponent<TweenScale>().enabled = false;
        }
        if (GetComponent<TweenPosition>() != null)
        {
            GetComponent<TweenPosition>().enabled = false;
        }
        this.transform.localScale = Vector3.one;
        TweenScale.Begin(this.gameObject, 0.5f, new Vector3(0.4f, 0.4f, 0.4f));
        // NGUI widgets fade over 0.5 s, but SpriteRenderer colours are set to transparent
        // directly, so sprites vanish at once. The child player's audio and coroutines are stopped
        // before the card moves.
        TweenAlpha.Begin(this.gameObject, 0.5f, 0f);
        GetComponentInChildren<AssociateAnimPlay>().audio.Stop();
        GetComponentInChildren<AssociateAnimPlay>().StopAllCor();
        SpriteRenderer[] renderers = GetComponentsInChildren<SpriteRenderer>(true);
        foreach (SpriteRenderer spriteRenderer in renderers)
        {
            spriteRenderer.color = new Color(1, 1, 1, 0);
        }
        TweenPosition.Begin(this.gameObject, 0.5f, toPosition);
    }

    public void MoveCenter()
    {
        if (GetComponent<TweenScale>() != null)
        {
            GetComponent<TweenScale>().enabled = false;
        }
        if (GetComponent<TweenPosition>() != null)
        {
            GetComponent<TweenPosition>().enabled = false;
        }
        // Scale is not reset first, so after MoveLeft it tweens from 0.4 back up to one.
        TweenScale.Begin(this.gameObject, 0.5f, Vector3.one);
        TweenPosition.Begin(this.gameObject, 0.5f, mPosition);
        TweenAlpha.Begin(this.gameObject, 0.5f, 1f);
        SpriteRenderer[] renderers = GetComponentsInChildren<SpriteRenderer>(true);
        foreach (SpriteRenderer spriteRenderer in renderers)
        {
            spriteRenderer.color = Color.white;
        }
    }

    public void Hide()
    {
        // Only the scale is zeroed; any tweeners still running are not stopped.
        this.transform.localScale = Vector3.zero;
    }

	// Update is called once per frame
	void Update () {
	
	}
}
