using UnityEngine;

/// <summary>
/// Playing shows the object and playing back hides it; there is no tween.
/// </summary>
public class EnableAndDisableAnimation : AnimationBase {

    public void PlayAnim()
    {
        gameObject.SetActive(true);
    }

    public void PlayBackAnim()
    {
        gameObject.SetActive(false);
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
