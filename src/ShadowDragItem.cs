/*
 * Draggable shadow piece that can raise itself and its paired container above other widgets and
 * later restore both depths.
 */
using UnityEngine;

[System.Serializable]
public class ShadowDragItem : MonoBehaviour {

    public UI2DSprite sprite;
    public ShadowContainer container;
    public int mdepth;
    public int mCdepth;
    public int depth = 99;

    public void AddDepth() {
        sprite.depth = depth;
        // The container sits one level below the item, so the item draws over it.
        container.sprite.depth = depth - 1;
    }

    public void ResetDepth() {
        sprite.depth = mdepth;
        container.sprite.depth = mCdepth;
    }

    // Use this for initialization
    void Start () {
        // container must already be assigned here; ShadowQuestion pairs it during OnEnable, which
        // runs before Start.
        mdepth = sprite.depth;
        mCdepth = container.sprite.depth;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
