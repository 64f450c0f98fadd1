using UnityEngine;

public class CharacterContainerContral : MonoBehaviour {
	public DragDropContenerContral[] containers;
	// Use this for initialization
	void Start () {
		containers=this.GetComponentsInChildren<DragDropContenerContral>();
		
	}

	/// <summary>
	/// A slot's collider ends enabled only if its name is in indexes; an empty array changes
	/// nothing.
	/// </summary>
	public void InitCollider(string[] indexes){
		foreach(DragDropContenerContral container in  containers){
			foreach(string id in indexes){
				if (id.Equals(container.gameObject.name)) {
					container.gameObject.GetComponent<BoxCollider>().enabled=true;
					break;
				}else{
					container.gameObject.GetComponent<BoxCollider>().enabled=false;
				}
			}

		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only slots named in indexes must be right; empty indexes or no slots gives false.
	/// </summary>
	public bool IsAllRight(string[] indexes) {
		if(indexes==null){
			return false;
		}

		bool isAllRight = false;
		foreach (DragDropContenerContral container in containers) {
			foreach (string id in indexes) {
				if (id.Equals(container.gameObject.name)) {
					if (container.isRight) {
						isAllRight = true;
					} else {
						return false;
					}
				} else {
					isAllRight = true;
				}

			}
		}
		return isAllRight;
	}
}
