using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Root component of the downloaded grouping bundle; it holds the question list.
/// </summary>
public class GroupingPrefab : MonoBehaviour {

    public List<GroupingQuestion> questionList;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
