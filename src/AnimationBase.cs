using UnityEngine;

/// <summary>
/// Shared base type; spriteAnim checks for it on its target before sending PlayAnim.
/// </summary>
public class AnimationBase : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
