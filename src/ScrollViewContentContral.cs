/*
 * Tracks which child of a centered scroll view is current. Next and Pre step nowIndex with
 * wraparound, ShowIndexNum jumps to a given index, and each recenters through ShowIndex.
 * Otherwise, Update sets nowIndex to whichever child is currently centered.
 */
using UnityEngine;

public class ScrollViewContentContral : MonoBehaviour {
	
	public UICenterOnClick[] objList;
	public UICenterOnChild scrollView;
	public int nowIndex;
	public int objNum;
	public bool isMove;
	
	void DestroySelf(){
		Destroy(gameObject);
	}
	
	public void Next(){
		isMove = true;
		nowIndex++;
		// With one item the index stays at 0 and nothing recenters; with several, stepping past
		// the end wraps to 0.
		if(nowIndex>objList.Length-1 && objList.Length == 1){
			nowIndex = objList.Length-1;
			return;
		}else if(nowIndex>objList.Length-1 && objList.Length > 1){
			nowIndex = 0;
		}
		ShowIndex();
	}
	
	public void Pre(){
		isMove = true;
		nowIndex--;
		if(nowIndex<0 && objList.Length == 1){
			nowIndex = 0;
			return;
		}else if(nowIndex<0 && objList.Length > 1){
			nowIndex = objList.Length-1;
		}
		ShowIndex();
	}
	
	public void ShowIndexNum(string i){
		isMove = true;
		int index = int.Parse(i);
		if(index<0){return;}
		if(index>objList.Length-1){return;}
		nowIndex = index;
		ShowIndex();
	}
	
	void ShowIndex(){
		scrollView = GetComponent<UICenterOnChild>();
		// Turning the object off and on again runs its disable and enable handlers before it is
		// centered.
		objList[nowIndex].gameObject.SetActive(false);
		objList[nowIndex].gameObject.SetActive(true);
		scrollView.CenterOn(objList[nowIndex].gameObject.transform);
		isMove = false;
	}
	
	int GetNowCenter(){
		for(int i=0;i<objList.Length;i++){
			if(objList[i].gameObject == scrollView.centeredObject){
				return i;
			}
		}
		// Returns 0 when no child matches the centered object.
		return 0;
	}
	
	public void InitContent(){
		
		
		if(objList==null || objList.Length==0){
			objList = GetComponentsInChildren<UICenterOnClick>();
		}
		scrollView.Recenter();
		GetComponent<UIGrid>().Reposition();
	}
	
	void Start () {
		InitContent();
	}


	void Update () {
		objNum = objList.Length;
		if(!isMove && nowIndex!= GetNowCenter()){
			nowIndex = GetNowCenter();
		}
	}
}
