using UnityEngine;

public class CharacterContainerContral : MonoBehaviour {
	public DragDropContenerContral[] conteners;
	// Use this for initialization
	void Start () {
		conteners=this.GetComponentsInChildren<DragDropContenerContral>();
		
	}

	/// <summary>
	/// A slot's collider ends enabled only if its name is in indexs; an empty array changes
	/// nothing.
	/// </summary>
	public void IniCoilder(string[] indexs){
		foreach(DragDropContenerContral contr in  conteners){
			foreach(string id in indexs){
				if (id.Equals(contr.gameObject.name)) {
					contr.gameObject.GetComponent<BoxCollider>().enabled=true;
					break;
				}else{
					contr.gameObject.GetComponent<BoxCollider>().enabled=false;
				}
			}

		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only slots named in indexs must be right; empty indexs or no slots gives false.
	/// </summary>
	public bool IsAllRight(string[] indexs) {
		if(indexs==null){
			return false;
		}

		bool isAllRight = false;
		foreach (DragDropContenerContral contr in conteners) {
			foreach (string id in indexs) {
				if (id.Equals(contr.gameObject.name)) {
					if (contr.isRight) {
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
