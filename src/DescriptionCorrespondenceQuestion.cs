using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One question: candidate pictures, the name of the right one, its description text and voice
/// clip.
/// </summary>
public class DescriptionCorrespondenceQuestion : MonoBehaviour {

	public List<Texture> itemList;

	public string rightName;

	public AudioClip audioClip;

	public string des;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
