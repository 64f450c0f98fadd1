/*
 * Answer tile for the description-matching game: it fades in a correct mark, plays an animation
 * and locks itself on a wrong pick, and Reset makes it clickable and unmarked again.
 */
using UnityEngine;

public class DescriptionCorrespondenceItem : MonoBehaviour {

	public bool isRight;
	public UISprite rightSprite;
	public Color defaultColor;

	public void ShowRight()
	{
		rightSprite.gameObject.SetActive(true);
		// Alpha is forced to 0 at once and then tweened to 1 over one second, so the mark fades in
		// every time.
		TweenAlpha.Begin(rightSprite.gameObject, 0, 0);
		TweenAlpha.Begin(rightSprite.gameObject, 1, 1);
	}

	public void ShowWrong()
	{
		GetComponentInChildren<AnimationBase>().gameObject.SendMessage("PlayAnim",SendMessageOptions.DontRequireReceiver);
		GetComponent<BoxCollider>().enabled = false;
		// The start color captured in Start is restored here, which clears any hover or press
		// tint.
		GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().color = defaultColor;
		GetComponent<UIToggle>().value = true;
	}

	public void Reset()
	{
		rightSprite.gameObject.SetActive(false);
		GetComponent<UIToggle>().value = false;
		GetComponent<BoxCollider>().enabled = true;
		GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().color = defaultColor;
	}

	// Use this for initialization
	void Start () {
		rightSprite.gameObject.SetActive(false);
		defaultColor = GetComponent<UIButton>().tweenTarget.GetComponent<UISprite>().color;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
