using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// One grouping round: the target type, its voice prompt, and the groups of pictures to draw from.
/// </summary>
public class GroupingQuestion : MonoBehaviour {

    public string type;
    public AudioClip audioClip;
    public List<GroupingGroup> groupList;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
