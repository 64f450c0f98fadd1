using UnityEngine;
using System.Collections.Generic;
/// <summary>
/// Main asset of the downloaded bundle; it supplies the question list.
/// </summary>
public class MemorySortPrefab : MonoBehaviour {
	public List<MemorySortQuestion> questionList;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
