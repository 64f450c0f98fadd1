using UnityEngine;
using System.Collections.Generic;

public class InterestingLiteracyQuestion : MonoBehaviour {

    public List<InterestingLiteracyItem> itemList;
    public AudioClip audioClip;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
