using UnityEngine;
using System.Collections.Generic;

public class InterestingLiteracyPrefab : MonoBehaviour {

    public List<InterestingLiteracyQuestion> questionList;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
