using UnityEngine;

/// <summary>
/// One find-the-difference picture; answerNum is how many differences end it.
/// </summary>
public class FindDifferentQuestion : MonoBehaviour {

	public FindDifferentMainContral mainContral;

	public ClickObjects clickObjects;

	public int answerNum;

	public AudioClip audioClip;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetHide(bool isShow)
	{
		clickObjects.IsShow = isShow;
	}

	/// <summary>
	/// Each found difference reports here; wrong clicks do nothing.
	/// </summary>
	public void Right()
	{
		mainContral.CheckAnswer();
	}

	public void Wrong()
	{
	}
}
