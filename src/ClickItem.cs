/*
 * Marks a clickable spot as found by placing a check-mark sprite sized to its collider over it,
 * disabling the spot, and marking its paired item the same way; it can also switch between fully
 * and almost fully transparent.
 */
using UnityEngine;

public class ClickItem : MonoBehaviour {

	public ClickItem refItem;
	public bool isRight;

	public void SetRight()
	{
		if(!isRight)
		{
			isRight = true;

			// The mark is first parented here so that local zero puts it on this item, then moved
			// to this item's parent, which keeps its world position.
			GameObject go = (GameObject)Instantiate(Resources.Load("Prefabs/Games/items/rightMark"));

			Vector3 oldSize = GetComponent<BoxCollider>().size;

			go.transform.parent = gameObject.transform;
			go.transform.localScale = Vector3.one;
			go.transform.localPosition = Vector2.zero;
			go.transform.parent = gameObject.transform.parent;
			
			go.GetComponent<UISprite>().height = Mathf.FloorToInt(oldSize.y);
			go.GetComponent<UISprite>().width = Mathf.FloorToInt(oldSize.x);

			Util.AddDepth(go, Util.MaxDepth(gameObject));

			GetComponent<BoxCollider>().enabled = false;
			// The partner calls back into this method, and the isRight guard makes that call
			// return at once, which ends the mutual calls.
			refItem.SetRight();
		}
	}

	public void Show()
	{
		GetComponent<UISprite>().alpha = 1;
	}

	public void Hide()
	{
		GetComponent<UISprite>().alpha = 1.0f/255;
	}

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
