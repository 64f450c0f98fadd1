/*
 * Drag item that shows an item's text and can return either to its home container or to the grid
 * slot it was dealt into.
 */
using UnityEngine;

public class InterestingLiteracyDragItem : MonoBehaviour {

    public InterestingLiteracyItem item;
    /// <summary>
    /// Home container, set by the container's Item setter.
    /// </summary>
    public GameObject parent;
    /// <summary>
    /// Grid slot assigned when items are dealt out; it stays unset until then.
    /// </summary>
    public GameObject newParent;

    public InterestingLiteracyItem Item {
        get {
            return item;
        }
        set {
            item = value;
            GetComponentInChildren<UILabel>().text = item.text;
        }
    }

    public void ResetToParent() {
        transform.parent = parent.transform;
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
    }

    public void ResetToNewParent() {
        // Does nothing before the item has been dealt to a slot.
        if (newParent == null) return;
        transform.parent = newParent.transform;
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
    }
    
    public void ShowToChoose() {
        transform.localScale = Vector3.one;
        GetComponentInChildren<GrowUpAnimation>().PlayAnim();
    }

    public void Dispear() {
        GetComponent<ZoomInAnimation>().PlayAnim();
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
