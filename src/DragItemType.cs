/*
 * Draggable piece that can return to its home slot, reset its animation and hide the slot it was
 * dropped into.
 */
using UnityEngine;

public class DragItemType : MonoBehaviour {

	public string type;

	public GameObject position;

	public GameObject dragToObject;

	// Use this for initialization
	void Start () {
	
	}

	public void ResetPosition()
	{
		if(dragToObject != null)
		{
			// An alpha of 0 with zero duration hides the drop slot's faded-in tween at once.
			TweenAlpha.Begin(dragToObject.GetComponentInChildren<TweenAlpha>().gameObject, 0, 0);
			dragToObject = null;
		}

		GetComponentInChildren<AnimationBase>().gameObject.SendMessage("Reset", SendMessageOptions.DontRequireReceiver);
		transform.parent = position.transform;
		transform.localPosition = Vector3.zero;
		transform.localScale = Vector3.one;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
