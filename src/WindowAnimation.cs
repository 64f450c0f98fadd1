using UnityEngine;

/// <summary>
/// No code of its own; all behaviour comes from AnimationInterface.
/// </summary>
public class WindowAnimation : AnimationInterface {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
