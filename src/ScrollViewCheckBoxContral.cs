/*
 * Keeps a row of toggles in step with a ScrollViewContentContral. Each Update rebuilds the toggles
 * when the content's item count changes, then turns on the toggle for the content's current index.
 * Each toggle is named by its index and calls ShowIndexNum with that name when clicked.
 */
using UnityEngine;


public class ScrollViewCheckBoxContral : MonoBehaviour {
	public GameObject togglePrefab;
	public ScrollViewContentContral viewContent;
	public UIGrid grid;
	public int checkboxNum;
	public int nowValue = -1;
	// Use this for initialization
	void Start () {
		
	}
	

	void RemoveGrid(){
		foreach(Transform t in grid.GetChildList()){
			DestroyImmediate(t.gameObject);
		}
	}
	
	void AddChild(int i){
		GameObject obj = (GameObject) Instantiate(togglePrefab);
		obj.transform.parent = grid.gameObject.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.GetComponent<UIToggle>().group = 1;
		obj.name = ""+i;
		EventDelegate ed = new EventDelegate(viewContent,"ShowIndexNum");
		ed.parameters[0] = new EventDelegate.Parameter(obj,"name");
		obj.GetComponent<UIButton>().onClick.Add(ed);
		Util.AddDepth(obj,300);
		grid.Reposition();
	}
	
	void SetValue(int i){
		foreach(Transform t in grid.GetChildList()){
			// Toggles are matched by name, so the name set in AddChild must stay the index string.
			if(t.gameObject.name.Equals(i.ToString())){
				t.GetComponent<UIToggle>().value = true;
				nowValue = i;
			}
		}
	}
	
	
	void InitCheckBox(){
		RemoveGrid();
		// A single item gets no toggles at all.
		if(checkboxNum==1){
			return;
		}
			
		for(int i=0;i<checkboxNum;i++){
			AddChild(i);
		}
		grid.Reposition();
	}
	
	// Update is called once per frame
	void Update () {
		if(checkboxNum!=viewContent.objNum){
			checkboxNum = viewContent.objNum;
			InitCheckBox();
			nowValue = -1;
		}
		if(nowValue!=viewContent.nowIndex){
			SetValue(viewContent.nowIndex);
		}
	}
}
