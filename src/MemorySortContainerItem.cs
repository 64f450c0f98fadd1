/*
 * Drop slot for the memory sort game that can be shown or hidden and reports which texture was
 * dropped into it.
 */
using UnityEngine;

public class MemorySortContainerItem : MonoBehaviour {

    public GameObject frame;
    private bool isShow;

    public bool IsShow {
        get {
            return isShow;
        }
        set {
            isShow = value;
            if (isShow) {
                frame.SetActive(true);
                // Frame and collider change together, so a hidden slot cannot receive drops.
                GetComponent<BoxCollider>().enabled = true;
            } else {
                frame.SetActive(false);
                GetComponent<BoxCollider>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Returns null if the slot has no drag item child.
    /// </summary>
    public string GetChildTextureName() {
        MemorySortDragItem item = GetComponentInChildren<MemorySortDragItem>();
        if (item == null) {
            return null;
        }
        return item.textureName;
    }

    public void RemoveOther() {
        MemorySortDragItem[] items = GetComponentsInChildren<MemorySortDragItem>();
        // Keeps only the last drag item found and sends any earlier ones back to their own
        // parents, so one slot holds one item.
        if (items.Length >= 2) {
            for (int i = 0; i < items.Length - 1; i++) {
                items[i].ResetToParent();
            }
        }
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
