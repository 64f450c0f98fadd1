/*
 * Sets up one shadow-matching question. On enable it shuffles which sprite goes on which drag item
 * and container, then pairs each drag item with the container showing the same sprite name. With
 * canChangePosition, both containers and drag items get new sprites from spriteList; otherwise
 * only the drag items' existing sprites are rotated among themselves. SendMessage reports to
 * mainContral by name and chooses rightMethod only when every container is right.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class ShadowQuestion : MonoBehaviour {

    public List<ShadowContainer> containerList;
    public List<ShadowDragItem> dragItemList;

    public GameObject mainContral;
    public string rightMethod;
    public string wrongMethod;
    public bool canChangePosition;

    public List<Sprite> spriteList;

    void OnEnable() {
        ChangePosition();
    }

    public void ChangePosition() {
        if (canChangePosition) {
            spriteList = Util.randomList<Sprite>(spriteList);
            containerList = Util.randomList<ShadowContainer>(containerList);
            dragItemList = Util.randomList<ShadowDragItem>(dragItemList);
            // Sprite i goes to both container i and drag item i, so each sprite appears once on
            // each side; spriteList and dragItemList need at least containerList.Count entries.
            for (int i = 0; i < containerList.Count; i++) {
                containerList[i].GetComponent<UI2DSprite>().sprite2D = spriteList[i];
                dragItemList[i].GetComponent<UI2DSprite>().sprite2D = spriteList[i];
                containerList[i].GetComponent<UI2DSprite>().MakePixelPerfect();
                dragItemList[i].GetComponent<UI2DSprite>().MakePixelPerfect();
                // Colliders are resized to fit the new sprite sizes.
                NGUITools.UpdateWidgetCollider(dragItemList[i].gameObject);
                NGUITools.UpdateWidgetCollider(containerList[i].gameObject);
            }
            for (int i = 0; i < containerList.Count; i++) {
                containerList[i].GetComponent<UI2DSprite>().MakePixelPerfect();
                foreach (ShadowDragItem dragItem in dragItemList) {
                    // The first drag item with the same sprite name becomes this container's
                    // partner.
                    if (dragItem.sprite.sprite2D.name.Equals(containerList[i].sprite.sprite2D.name)) {
                        dragItem.container = containerList[i];
                        break;
                    }
                }
            }
        } else {
            dragItemList = Util.randomList<ShadowDragItem>(dragItemList);
            // Adjacent swaps after the shuffle rotate sprites by one: A, B, C becomes B, A, C and
            // then B, C, A, so with distinct sprites no drag item keeps its own.
            for (int i = 0; i < dragItemList.Count-1; i++) {
                SwapSprite(dragItemList[i], dragItemList[i + 1]);
            }
            for (int i = 0; i < containerList.Count; i++) {
                containerList[i].GetComponent<UI2DSprite>().MakePixelPerfect();
                NGUITools.UpdateWidgetCollider(containerList[i].gameObject);
                foreach (ShadowDragItem dragItem in dragItemList) {
                    if (dragItem.sprite.sprite2D.name.Equals(containerList[i].sprite.sprite2D.name)) {
                        dragItem.container = containerList[i];
                        NGUITools.UpdateWidgetCollider(dragItem.gameObject);
                        break;
                    }
                }
            }
        }
    }

    void SwapSprite(ShadowDragItem a, ShadowDragItem b) {
        Sprite tempSprite = a.sprite.sprite2D;
        a.sprite.sprite2D = b.sprite.sprite2D;
        a.sprite.MakePixelPerfect();
        b.sprite.sprite2D = tempSprite;
        b.sprite.MakePixelPerfect();
    }

    public void SendMessage() {
        bool right = true;
        // Stops at the first container that is not yet right.
        foreach (ShadowContainer sc in containerList) {
            if (!sc.isRight) {
                right = false;
                break;
            }
        }
        if (right) {
            mainContral.SendMessage(rightMethod, SendMessageOptions.DontRequireReceiver);
        } else {
            mainContral.SendMessage(wrongMethod, SendMessageOptions.DontRequireReceiver);
        }
    }
}
