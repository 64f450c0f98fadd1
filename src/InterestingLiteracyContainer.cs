/*
 * Holds one answer slot in the literacy game. It shows an item's picture, owns the drag item
 * carrying that item's text, and judges whichever drag item is dropped on it by comparing type
 * strings. A right match updates the score and asks the main controller whether the whole step is
 * done. A wrong match shakes the dropped item and plays an error sound.
 */
using UnityEngine;

public class InterestingLiteracyContainer : MonoBehaviour {

    public InterestingLiteracyItem item;
    public UITexture texture;
    public InterestingLiteracyDragItem dragItem;
    
    public bool isRight;

    public InterestingLiteracyItem Item {
        get
        {
            return item;
        }
        set {
            item = value;
            // Setting an item binds the drag item to the same data, makes this container its home
            // parent, and clears isRight for the new step.
            dragItem.Item = item;
            dragItem.parent = gameObject;
            texture.mainTexture = item.texture;
            isRight = false;
            texture.MakePixelPerfect();
        }
    }

    public void CheckRight() {
        InterestingLiteracyDragItem[] items = GetComponentsInChildren<InterestingLiteracyDragItem>();
        InterestingLiteracyDragItem checkItem=null;
        // When several drag items sit here, all but the last one found go back to their grid slots
        // and the last one is judged; at least one child is required.
        if (items.Length >= 2) {
            for (int i = 0; i < items.Length-1; i++) {
                items[i].ResetToNewParent();
            }
            checkItem = items[items.Length - 1];
        } else {
            checkItem = items[0];
        }
        if (item.type.Equals(checkItem.item.type)) {
            isRight = true;
            // AddAnswerCount and AddRightCount together record this as an answered, correct try.
            GetComponentInParent<InterestingLiteracyMainContral>().mianContral.scores.GetComponent<ScoresContral>().AddAnswerCount();
            GetComponentInParent<InterestingLiteracyMainContral>().mianContral.scores.GetComponent<ScoresContral>().AddRightCount();
            GetComponentInParent<InterestingLiteracyMainContral>().PlayObjectVoice(gameObject);
            GetComponentInParent<InterestingLiteracyMainContral>().CheckAnswer();
        } else {
            isRight = false;
            // A miss counts as an answer but not as a right one.
            checkItem.GetComponentInChildren<ShakeAnimation>().PlayAnim();
            GetComponentInParent<InterestingLiteracyMainContral>().mianContral.scores.GetComponent<ScoresContral>().AddAnswerCount();
            AudioClip wrongSoundClip = (AudioClip)Resources.Load("Sound/Tips/wrong/错误背景音-2");
            NGUITools.PlaySound(wrongSoundClip);
        }
    }
    
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
