using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Root component of the downloaded bundle's main asset, holding the questions.
/// </summary>
public class DescriptionCorrespondencePrefab : MonoBehaviour {

	public List<DescriptionCorrespondenceQuestion> questionList;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
