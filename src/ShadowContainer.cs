/*
 * Target outline in the shadow game. Every frame it checks for drag items dropped inside it, locks
 * in one whose sprite name matches its own, and sends any other back to reparentTaget. A match
 * marks it right, plays a sound once, and sends method to target.
 */
using UnityEngine;

[System.Serializable]
public class ShadowContainer : MonoBehaviour {

    public Transform reparentTaget;
    public GameObject target;
    public string method;
    public UI2DSprite sprite;
    public bool isRight;

    private bool isPlayed;

    private void PlaySound() {
        // isPlayed makes the sound play only on the first match.
        if (!isPlayed) {
            AudioClip rightSoundClip = (AudioClip)Resources.Load("Sound/Effects/sunflower_smile");
            NGUITools.PlaySound(rightSoundClip);
            isPlayed = true;
        }
    }

    // Use this for initialization
    void Start () {
	
	}

    void CenterChild() {
        ShadowDragItem[] children = GetComponentsInChildren<ShadowDragItem>();
        foreach (ShadowDragItem child in children) {
            // Matching is by sprite name, not by object.
            if (child.sprite.sprite2D.name.Equals(sprite.sprite2D.name)) {
                child.gameObject.transform.localScale = Vector3.one;
                child.gameObject.transform.localPosition = Vector3.zero;
                child.gameObject.SendMessage("PlayAnim",SendMessageOptions.DontRequireReceiver);
                // Disabling the collider stops the matched item from being dragged away again.
                child.gameObject.GetComponent<BoxCollider>().enabled = false;
                isRight = true;
                PlaySound();
                target.SendMessage(method, SendMessageOptions.DontRequireReceiver);
            } else {
                child.gameObject.transform.parent = reparentTaget;
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
        ShadowDragItem[] children = GetComponentsInChildren<ShadowDragItem>();
        // Once isRight is set, no further drops are checked.
        if (children!= null && children.Length > 0 && !isRight) {
            CenterChild();
        }
	}
}
