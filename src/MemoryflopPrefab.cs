using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Bundle asset holding the sprites that pairs are drawn from.
/// </summary>
public class MemoryflopPrefab : MonoBehaviour {
	public List<Sprite> spriteList;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
