using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Root component of the downloaded shadow bundle; each entry holds a ShadowQuestion.
/// </summary>
public class LookingShadowPrefab : MonoBehaviour {

    public List<GameObject> questionList;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
