/*
 * Each frame while isReadyToCheck is set, counts the children carrying the component named by
 * childType. When that count changes, it snaps each child to this container's origin at unit scale
 * and can disable the child's collider. It then messages target with either true or this
 * container, once per child.
 */
using UnityEngine;

public class DragContainerCenter : MonoBehaviour {
	
	public string childType ;

	private System.Type type;

	public GameObject target;
	public string method;
	public bool boolParamer;

	public bool isDisableChild = true;

	public bool isReadyToCheck = true;

	public int oldChildNum;
	public int childNum = -1;

	void Start () {
		// The type is resolved once; Type.GetType returns null for a name it cannot find.
		type = System.Type.GetType(childType);
	}

	void CenterChild()
	{
		Component[] list = GetComponentsInChildren(type);

		childNum = list.Length;

		// Work happens only when the count changes, so a steady container costs one search per
		// frame.
		if(oldChildNum == childNum)
			return;

		oldChildNum = childNum;


		foreach(Component child in list)
		{
			// GetComponentsInChildren also returns a matching component on the container itself;
			// the name check skips it.
			if(child.name.Equals(gameObject.name))
				continue;

			child.gameObject.transform.localScale = Vector3.one;

			child.gameObject.transform.localPosition = Vector3.zero;

			if(isDisableChild)
				child.gameObject.GetComponent<BoxCollider>().enabled = false;

			if(target != null)
			{
				if(boolParamer)
				{
					target.SendMessage(method, true, SendMessageOptions.DontRequireReceiver);
				}
				else
				{
					target.SendMessage(method, gameObject, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(isReadyToCheck)
			CenterChild();
	}
}
