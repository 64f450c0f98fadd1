/*
 * Shows a list of objects one after another and tells each one's animation scripts to play. It can
 * also run the list backward with their reverse animations. If the list is empty on enable and a
 * UIGrid is present, the grid's children fill it. Forward and backward runs are coroutines started
 * by name, and each ends by running its own EventDelegate.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayAnimQueue : MonoBehaviour {
	public List<GameObject> animList;
	public float showTime=0.5f;
	public float delayTime=0.2f;
	public float delayDeActiveTime = 0;
	public bool DeActiveFirst = true;
	public EventDelegate callBack,backCallBack;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable(){
		if (GetComponent<UIGrid> () != null && animList.Count == 0) {
			BetterList<Transform> list = GetComponent<UIGrid>().GetChildList();
			animList = new List<GameObject>();
			foreach(Transform t in list){
				animList.Add(t.gameObject);
			}
		}

	}

	IEnumerator DelayActive(){
		yield return new WaitForSeconds (delayDeActiveTime);
		foreach (GameObject go in animList) {
			go.SetActive(false);			
		}
	}

	public void PlayQueue(){
		StopCoroutine ("AnimQueue");
		StartCoroutine ("AnimQueue");
	}

	IEnumerator AnimQueue(){
		if (DeActiveFirst) {
			yield return StartCoroutine("DelayActive");		
		}

		yield return new WaitForSeconds (delayTime);

		foreach(GameObject go in animList){
			// Skipped items cost no showTime, so the next item shows at once.
			if(go.GetComponent<RemoveAtPlatform>()!=null && go.GetComponent<RemoveAtPlatform>().dontShow){
				continue;
			}
			go.SetActive(true);
			AnimationBase[] anims = go.GetComponentsInChildren<AnimationBase>();
			foreach(AnimationBase ab in anims){
				ab.gameObject.SendMessage("PlayAnim",SendMessageOptions.DontRequireReceiver);
			}
			// With 3 items, delayTime 0.2 and showTime 0.5, the items appear at 0.2, 0.7 and 1.2 s
			// after any hiding, and callBack runs at 1.7 s.
			yield return new WaitForSeconds(showTime);
		}
		if (callBack != null) {
			callBack.Execute();		
		}

	}
	
	public void PlayQueueBack(){
		// This also halts a forward run, so starting backward never interleaves with it.
		StopAllCoroutines ();
		StartCoroutine ("AnimQueueBack");
	}
	
	IEnumerator AnimQueueBack(){
		yield return new WaitForSeconds (delayTime);
		
		for (int i = animList.Count-1; i>=0; i--) {
			GameObject go = animList[i];
			if(go.GetComponent<RemoveAtPlatform>()!=null && go.GetComponent<RemoveAtPlatform>().dontShow){
				continue;
			}
			go.SetActive(true);
			AnimationBase[] anims = go.GetComponentsInChildren<AnimationBase>();
			foreach(AnimationBase ab in anims){
				ab.gameObject.SendMessage("PlayBackAnim",SendMessageOptions.DontRequireReceiver);
			}
			yield return new WaitForSeconds(showTime);
		}
		
		if (backCallBack != null) {
			backCallBack.Execute();		
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Lays the grid out again every frame, so items switched on during a run take their slots.
		if (GetComponent<UIGrid> () != null) {
			GetComponent<UIGrid>().Reposition();
		}
	}
}
