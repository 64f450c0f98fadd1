using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One round: the pictures that are shown and then recalled in order.
/// </summary>
public class MemorySortQuestion : MonoBehaviour {
	public List<Texture> itemList;
	public AudioClip audioClip;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
