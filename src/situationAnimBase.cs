using UnityEngine;

/// <summary>
/// Empty base type that lets situation animations such as spriteAnim and textAnim share one type.
/// </summary>
public class situationAnimBase : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
