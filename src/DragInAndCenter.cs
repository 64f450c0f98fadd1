/*
 * Drop slot that watches for drag items under it each frame. When one arrives, every DragItemType
 * child is centred and moved under reparentTaget, linked back to this slot and animated. The
 * slot's tween then fades from 0 to 1 over one second, and target is messaged.
 */
using UnityEngine;

public class DragInAndCenter : MonoBehaviour {

	public Transform reparentTaget;

	public GameObject target;
	public string method;

	public bool isCenter;

	// Use this for initialization
	void Start () {
	
	}
	
	void CenterChild()
	{
		isCenter = true;

		DragItemType[] list = GetComponentsInChildren<DragItemType>();

		foreach(DragItemType item in list)
		{
			item.gameObject.transform.localScale = Vector3.one;
			item.gameObject.transform.localPosition = Vector3.zero;
			// Setting parent keeps world position, so the item stays centred on this slot while
			// belonging to reparentTaget.
			item.gameObject.transform.parent = reparentTaget;
			item.dragToObject = gameObject;
			item.gameObject.SendMessage("PlayAnim", SendMessageOptions.DontRequireReceiver);
		}

		GetComponentInChildren<TweenAlpha>().from = 0.0f;
		GetComponentInChildren<TweenAlpha>().to = 1.0f;
		GetComponentInChildren<TweenAlpha>().duration = 1.0f;
		GetComponentInChildren<TweenAlpha>().ResetToBeginning();
		GetComponentInChildren<TweenAlpha>().PlayForward();

		target.SendMessage(method, SendMessageOptions.DontRequireReceiver);

		isCenter = false;
	}
	
	// Update is called once per frame
	void Update () {

		UIDragDropItem[] list = GetComponentsInChildren<UIDragDropItem>();

		if(list == null || list.Length == 0)
		{
			isCenter = false;
		}

		// isCenter stops centering from repeating while an item stays here; it clears once no drag
		// item is found, so the next drop triggers again.
		if(list != null && list.Length > 0 && !isCenter)
		{
			CenterChild();
			isCenter = true;
		}
	}
}
