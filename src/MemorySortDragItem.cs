/*
 * Draggable picture for the memory sort game, identified by the name of the texture it shows.
 */
using UnityEngine;

public class MemorySortDragItem : MonoBehaviour {

    public Transform parent;
    public string textureName;

    private bool isShow;

    public bool IsShow {
        get {
            return isShow;
        }
        set {
            isShow = value;
            if (isShow) {
                // Only the collider toggles, so a hidden item stays visible but cannot be dragged.
                GetComponent<BoxCollider>().enabled = true;
            } else {
                GetComponent<BoxCollider>().enabled = false;
            }
        }
    }

    public void SetTexture(Texture texture) {
        GetComponentInChildren<UITexture>().mainTexture = texture;
        GetComponentInChildren<UITexture>().MakePixelPerfect();
        // This name is what MemorySortContainerItem.GetChildTextureName reports back.
        this.textureName = texture.name;
    }

    public void ResetToParent() {
        gameObject.transform.parent = parent;
        // Position is reset, but scale is left as it is.
        transform.localPosition = Vector3.zero;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
