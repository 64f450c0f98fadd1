using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SpriteChange : MonoBehaviour {
    public UISprite sprite;
    public List<string> spriteNameList;
    public bool isLoop = false;
    public float changeTime=1.0f;	

	// Use this for initialization
	void Start () {

	}
    void OnEnable() {
        // Restarts the sequence from its first name every time the object is enabled.
        StartCoroutine("changeSprite");
    }
    IEnumerator changeSprite() {
        if (sprite == null) {
            sprite = GetComponent<UISprite>();
        }
        foreach (string name in spriteNameList) {
            sprite.spriteName = name;
            sprite.MakePixelPerfect();
            // Only this one sprite snaps to -50 degrees and then rotates to -1 over half of
            // changeTime. Every other sprite is reset to upright at once.
            if (name == "主界面-主场景-书-马-站起") {
                TweenRotation.Begin(sprite.gameObject, 0f, Quaternion.AngleAxis(-50, Vector3.forward));
                TweenRotation.Begin(sprite.gameObject, changeTime/2, Quaternion.AngleAxis(-1, Vector3.forward));
            }
            else
            {
                TweenRotation.Begin(sprite.gameObject, 0f, Quaternion.identity);
            }
            yield return new WaitForSeconds(changeTime);
        }
        if (isLoop && spriteNameList.Count > 0) {
            // The restart goes by name, so StopCoroutine("changeSprite") can still stop the loop.
            // An empty list has nothing to loop over.
            StartCoroutine("changeSprite");
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
