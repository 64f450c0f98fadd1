using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A shown picture and the picture that matches it.
/// </summary>
[System.Serializable]
public class FindSamePicPair
{
	public Texture leftTexture;
	public Texture rightTexture;
}

public class FindSameQuestion : MonoBehaviour {

	public AudioClip audioClip;
	public List<FindSamePicPair> itemList;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
