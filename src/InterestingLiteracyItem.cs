using UnityEngine;

/// <summary>
/// One picture-word pair; cards and containers match when their type strings are equal.
/// </summary>
[System.Serializable]
public class InterestingLiteracyItem {
    public AudioClip audioClip;
    public Texture texture;
    public string text;
    public string type;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
