using UnityEngine;

/// <summary>
/// PlayAnim does nothing here, so this component plays no animation.
/// </summary>
public class AcknowledgePinyinLabelAnimation : AnimationInterface {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public override void PlayAnim ()
	{
	}
}
