/*
 * Pops a card in and moves it aside. Start hides the card at scale zero and saves its local
 * position, Show restores that position and scales the card to full size in 0.5 seconds, and
 * MoveLeft shrinks it to 0.4 while sliding it to toPosition.
 */
using UnityEngine;

public class ZiCardAnimation : AnimationBase
{

    public Vector3 mPosition;

    public Vector3 toPosition;
    void Start()
    {
        this.transform.localScale = Vector3.zero;
        // Overwrites any value set in the inspector; Show returns the card to this spot.
        mPosition = this.transform.localPosition;

    }
    public void Show()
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
        TweenScale.Begin(this.gameObject, 0.5f, Vector3.one);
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
        TweenScale.Begin(this.gameObject, 0.5f, new Vector3(0.4f, 0.4f, 0.4f));
        TweenPosition.Begin(this.gameObject, 0.5f, toPosition);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
