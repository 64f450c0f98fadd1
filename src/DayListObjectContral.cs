/*
 * Shows a paged list of day buttons, six per page. Enabling the object tweens the window and
 * background in. When the scale tween ends it calls Show, which restarts ShowList to update the
 * page label and rebuild the grid from dayList. Next and Pre move nowPage within 1 to totalPage
 * and ask RemoteDataManager for that page. A non-null result replaces DayWithPage and redraws the
 * list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DayListObjectContral : MonoBehaviour {
	public DataRequestAPIImp dataRequestAPIImp;
	public RemoteDataManager remoteDataManager;
	public GameObject dayButtonPrefab;
	private DayWithPage dayWithPage;
	private List<Day> dayList;
	public List<GameObject> buttonList;
	public int nowPage;
	public int totalPage;
	public UIGrid grid;
	public UILabel page;
	public GameObject window;
	public GameObject background;
	public GameObject dialogWindowPrefab;
	public GameObject dialogWindow;
	public GameObject studyFinishDialogWindowPrefab;
	public GameObject studyFinishDialogWindow;
	
	// Use this for initialization
	void Start () {
		
	}
	
	void OnEnable(){
		window.transform.localScale = Vector3.zero;
		TweenScale scale = TweenScale.Begin(window,0.2f, Vector3.one);
		// Sets the background alpha to 0 instantly before fading it to 1, so the fade always
		// starts from transparent.
		TweenAlpha.Begin(background,0f,0f);
		TweenAlpha.Begin(background,0.2f,1f);
		scale.callWhenFinished = "Show";
		scale.eventReceiver = gameObject; 
	}
	
	public DayWithPage DayWithPage{
		get{
			return dayWithPage;
		}
		
		set{
			dayWithPage = value;
			dayList = dayWithPage.DayList;
			nowPage = dayWithPage.Page;
			totalPage = dayWithPage.Total;

		}
	}
	
	void Show(){
		StopAllCoroutines();
		StartCoroutine("ShowList");
	}
	
	
	public void Close(){
		TweenScale scale = TweenScale.Begin(window,0.2f,Vector3.zero);
		TweenAlpha.Begin(background,0.2f,0f);
		scale.callWhenFinished = "DestroySelf";
		scale.eventReceiver = gameObject; 
	}
	
	void DestroySelf(){
		Destroy(gameObject);
	}

	
	public void Next(){
		nowPage++;
		// On the last page the increment is undone and nothing is queried; for example, page 3 of
		// 3 becomes 4, then goes back to 3.
		if(nowPage>totalPage){
			nowPage = totalPage;
		}else{
			ShowPage();
		}
	}
	
	public void Pre(){
		nowPage--;
		if(nowPage<1){
			nowPage = 1;
		}else{
			ShowPage();
		}
	}
	
	public void ShowPage(){
		// Passes this object and the name ShowPage with the page number and a page size of 6; only
		// a non-null result is applied here.
		DayWithPage queryResult =  remoteDataManager.QueryDayList(nowPage,6,gameObject,"ShowPage");
		
		if(queryResult!=null){
			DayWithPage = queryResult;
			Show();
		}
		
	}
	
	void SetPage(){
		page.text = nowPage.ToString()+"/"+totalPage.ToString();
	}
	
	void AddDay(Day day){
		GameObject obj = (GameObject) Instantiate(dayButtonPrefab);
		obj.transform.parent = grid.gameObject.transform;
		obj.transform.localPosition = Vector3.zero;
		obj.transform.localScale = Vector3.one;
		obj.GetComponent<DayButtonContral>().Day = day;
		buttonList.Add(obj);
		grid.Reposition();
	}
	
	void RemoveGrid(){
		if(buttonList==null){
			buttonList = new List<GameObject>();
			return;
		}
		foreach(GameObject obj in buttonList){
			// DestroyImmediate removes the old buttons at once, so the grid's Reposition in AddDay
			// does not count them.
			DestroyImmediate(obj);
		}

		buttonList = new List<GameObject>();
	}
	
	IEnumerator ShowList(){
		SetPage();
		RemoveGrid();
		foreach(Day day in dayList){
			AddDay(day);
		}
		// Repositions again one frame later, after the new buttons have been set up.
		yield return null;
		grid.Reposition();
	}
	
	public void OpenDialogWindow(){
		
		if(dialogWindow!=null){
			Destroy(dialogWindow);
		}
		dialogWindow = (GameObject) Instantiate(dialogWindowPrefab);
		dialogWindow.transform.parent = transform;
		dialogWindow.transform.localPosition = Vector3.zero;
		dialogWindow.transform.localScale = Vector3.one;
	}
	
	public void OpenStudyFinishDialogWindow(){
		
		if(studyFinishDialogWindow!=null){
			Destroy(studyFinishDialogWindow);
		}
		studyFinishDialogWindow = (GameObject) Instantiate(studyFinishDialogWindowPrefab);
		studyFinishDialogWindow.transform.parent = transform;
		studyFinishDialogWindow.transform.localPosition = Vector3.zero;
		studyFinishDialogWindow.transform.localScale = Vector3.one;
	}
	
	void Update () {
	
	}
}
