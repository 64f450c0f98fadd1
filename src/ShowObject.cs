/*
 * Instantiates showPrefab under parentObj, or under the MainCamera-tagged object when parentObj is
 * unset. It resets the instance's local scale and position, passes it with minDepth to
 * Util.AddDepth, then sends it to method on targetObject.
 */
using UnityEngine;

public class ShowObject : MonoBehaviour {
	public GameObject	showPrefab;
	public int			minDepth;
	public GameObject	targetObject;
	public string		method;
	public GameObject	parentObj;

	// Use this for initialization
	void Start () {
	
	}

	public void Show()
	{
		GameObject obj = ShowPrefab(showPrefab);
		if (targetObject != null)
		{
			targetObject.SendMessage(method, obj, SendMessageOptions.DontRequireReceiver);
		}
	}

	GameObject ShowPrefab( GameObject go)
	{
		if (parentObj == null)
		{
			// The found object stays in parentObj for later calls.
			parentObj = GameObject.FindGameObjectWithTag("MainCamera");
		}
		GameObject child = Instantiate( go) as GameObject;
		child.transform.parent = parentObj.transform;
		child.transform.localScale = Vector3.one;
		child.transform.localPosition = Vector3. zero;

		Util.AddDepth( child, minDepth);
		return child;
	}
	// Update is called once per frame
	void Update () {
	
	}
}
