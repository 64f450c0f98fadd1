/*
 * Shows a paged list of reads in a popup window: enabling it scales the window in and fades the
 * background, and the tween's finish callback starts a coroutine that rebuilds one button per read
 * in the grid. Next and Pre move the page number within 1 to totalPage and query the remote data
 * manager for that page, redrawing when a result returns. Close tweens the window out and destroys
 * the object afterwards. The dialog and update windows are each kept to one instance under this
 * object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ReadListObjectContral : MonoBehaviour {

	public DataRequestAPIImp dataRequestAPIImp;
	public RemoteDataManager remoteDataManager;

	public GameObject readButtonPrefab;

	private ReadWithPage readWithPage;
	private List<Read> readList;

	public List<GameObject> buttonList;

	public int nowPage;
	public int totalPage;

	public UIGrid grid;
	public UILabel page;

	public GameObject window;

	public GameObject background;

	public GameObject updateWindowPrefab;
	public GameObject updateWindow;

	public GameObject dialogWindowPrefab;
	public GameObject dialogWindow;

	void Start () {
	
	}
	
	void OnEnable(){
		window.transform.localScale = Vector3.zero;
		TweenScale scale = TweenScale.Begin(window, 0.2f, Vector3.one);
		TweenAlpha.Begin(background, 0, 0);
		TweenAlpha.Begin(background, 0.2f, 1);
		// The tween calls Show on eventReceiver when it ends, so the list is built only after the
		// window has fully scaled in.
		scale.callWhenFinished = "Show";
		scale.eventReceiver = gameObject;
	}

	public ReadWithPage ReadWithPage{
		get {
			return readWithPage;
		}
		// Copies the list, page and total out of the result; a null value would throw here.
		set{
			readWithPage = value;
			readList = readWithPage.ReadList;
			nowPage = readWithPage.Page;
			totalPage = readWithPage.Total;
		}
	}

	private void Show(){
		StopAllCoroutines();
		StartCoroutine("ShowList");
	}

	public void Close(){
		TweenScale scale = TweenScale.Begin(window, 0.2f, Vector3.zero);
		TweenAlpha.Begin(background, 0.2f, 0);
		scale.callWhenFinished = "DestroySelf";
		scale.eventReceiver = gameObject;
	}

	private void DestroySelf(){
		Destroy(gameObject);
	}

	public void Next(){
		nowPage ++;
		// Example: on page 3 of 3, nowPage becomes 4, is clamped back to 3, and no query is made.
		if (nowPage > totalPage){
			nowPage = totalPage;
			return;
		}
		ShowPage ();
	}

	public void Pre(){
		nowPage --;
		if (nowPage < 1){
			nowPage = 1;
			return;
		}
		ShowPage();
	}

	public void ShowPage(){
		// Asks for six reads per page and also passes this object and "ShowPage" to the manager;
		// the list is redrawn here only when a result comes back directly.
		ReadWithPage queryResult = remoteDataManager.QueryReadList (nowPage, 6, gameObject, "ShowPage");
		GlobalParameterDict.setValue (GlobalStaticParameter.GLOBAL_NOWREADPAGE, nowPage);
		if(queryResult != null){
			ReadWithPage = queryResult;
			Show ();
		}
	}

	private void SetPage(){
		page.text = nowPage + "/" + totalPage;
	}

	private void AddRead(Read read){
		GameObject button = (GameObject)Instantiate (readButtonPrefab);
		button.transform.parent = grid.gameObject.transform;
		button.transform.localPosition = Vector3.zero;
		button.transform.localScale = Vector3.one;
		button.GetComponent<ReadBookButtonContral> ().Read = read;
		buttonList.Add (button);

		grid.Reposition ();
	}

	private void RemoveGrid(){
		if(buttonList == null){
			buttonList = new List<GameObject>();
			return;
		}
		foreach (GameObject button in buttonList) {
			// DestroyImmediate removes the old buttons at once, so repositioning in the same frame
			// no longer counts them.
			DestroyImmediate(button);
		}
		buttonList = new List<GameObject>();
	}

	private IEnumerator ShowList(){
		SetPage ();
		RemoveGrid ();
		foreach (Read read in readList) {
			AddRead(read);
		}
		// Waiting one frame lets the new buttons settle before the grid lays them out again.
		yield return null;
		grid.Reposition ();
	}

	public void OpenDialogWindow(){
		if(dialogWindow != null){
			// Any earlier dialog is destroyed first, so only the newest one stays referenced and
			// open.
			Destroy(dialogWindow);
		}
		dialogWindow = (GameObject)Instantiate (dialogWindowPrefab);
		dialogWindow.transform.parent = transform;
		dialogWindow.transform.localPosition = Vector3.zero;
		dialogWindow.transform.localScale = Vector3.one;
	}

	public void OpenUpdateWindow(){
		if(updateWindow != null){
			Destroy(updateWindow);
		}
		updateWindow = (GameObject)Instantiate (updateWindowPrefab);
		updateWindow.transform.parent = transform;
		updateWindow.transform.localPosition = Vector3.zero;
		updateWindow.transform.localScale = Vector3.one;
	}

	void Update () {
	
	}
}
