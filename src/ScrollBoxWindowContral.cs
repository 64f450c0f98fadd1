/*
 * A help scroll box that fills itself on the first Update in which contentObject is set. It
 * instantiates that object and moves every UICenterOnClick child under contentContral, raising
 * their depth above this window's. It then initializes the content and destroys the leftover copy.
 * Close hides the help through the parent window and shrinks this object.
 */
using UnityEngine;

public class ScrollBoxWindowContral : MonoBehaviour {
	public GameObject contentObject;
	public ScrollViewContentContral contentContral;
	public bool isInit;
	// Use this for initialization
	void Start () {
	
	}
	public void Close(){
		GetComponentInParent<DayContentObjectContral>().HideHelp();
		TweenScale scale = TweenScale.Begin(gameObject,0.2f,Vector3.zero);
		
		scale.callWhenFinished = "DestroySelf";
		scale.eventReceiver = gameObject; 
	}
	
	void Init(){
		isInit = true;
		GameObject go = (GameObject)Instantiate(contentObject);
		UICenterOnClick [] children = go.GetComponentsInChildren<UICenterOnClick>(true);
		foreach(UICenterOnClick child in children){
			child.gameObject.transform.parent = contentContral.gameObject.transform;
			child.gameObject.transform.localPosition = Vector3.zero;
			child.gameObject.transform.localScale = Vector3.one;
			child.gameObject.SetActive(true);
			Util.AddDepth(child.gameObject,Util.MaxDepth(gameObject));
		}
		contentContral.InitContent();
		Destroy(go);
	}
	
	// Update is called once per frame
	void Update () {
		if(!isInit && contentObject!=null){
			Init();
		}
	}
}
