/*
 * Reveals a mark sprite with a left-to-right fill, creating it from rightMark as a child on first
 * use.
 */
using UnityEngine;
using System.Collections;

public class ShowRightMarkAnimation : AnimationBase {

	public UISprite mark;
	public GameObject rightMark;
	public Vector3 position;
	public float speed=1f;

	public void ShowMark(){
		if (mark == null) {
			GameObject go = (GameObject)Instantiate(rightMark);
			go.transform.parent = transform;
			go.transform.localPosition = position;
			go.transform.localScale = Vector3.one;
			
			// The new mark is already a child at this point, so its own depth joins the search; it
			// ends up sharing the highest label or sprite depth.
			UILabel[] labels = GetComponentsInChildren<UILabel>();
			UISprite[] sprites = GetComponentsInChildren<UISprite>();
			
			int depth = 0;
			foreach(UILabel l in labels){
				if(l.depth>depth){
					depth = l.depth;
				}
			}
			
			foreach(UISprite s in sprites){
				if(s.depth>depth){
					depth = s.depth;
				}
			}
			
			mark= go.GetComponent<UISprite>();
			mark.depth = depth;
		}
		
		mark.type = UIBasicSprite.Type.Filled;
		mark.fillDirection =UIBasicSprite.FillDirection.Horizontal;
		mark.fillAmount = 0;
		StopCoroutine ("MarkAnim");
		StartCoroutine ("MarkAnim");
	}
	
	IEnumerator MarkAnim(){
		// The fill grows by deltaTime*speed each frame, so speed 1 takes about a second and speed
		// 2 about half a second.
		while(mark.fillAmount<1){
			mark.fillAmount+=Time.deltaTime*speed;
			yield return null;
		}

	}
	

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		
		
	}
}
