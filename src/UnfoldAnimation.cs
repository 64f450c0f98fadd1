/*
 * Unfolds an object sideways: PlayAnim resets the scale, squeezes x to 0 and tweens back to full
 * scale over animTime seconds.
 */
using UnityEngine;

public class UnfoldAnimation : AnimationBase
{

    public float animTime = 0.5f;


    public void Reset()
    {
        if (GetComponent<TweenScale>() != null)
        {
            GetComponent<TweenScale>().enabled = false;
        }
        this.transform.localScale = Vector3.one;
    }
    public void PlayAnim()
    {
        // Reset disables any running TweenScale so it cannot overwrite the squeezed start.
        Reset();
        this.transform.localScale = new Vector3(0, 1, 1);
        TweenScale.Begin(this.gameObject, animTime, Vector3.one);

    }
    
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
