/*
 * Shows a popup list of poems with paging. On enable it tweens the window in and selects type "1".
 * ShowPage queries RemoteDataManager for 12 poems per page, passing itself and "ShowPage" as the
 * callback. It fills the grid only when data is returned. ShowContent clears the grid and adds one
 * PoemItemContral every 0.2 s. Update shows or hides the previous and next buttons for the current
 * page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class PoemListWindowContral : MonoBehaviour
{
	public GameObject background;
	public GameObject window;

	public UIGrid grid;
	
	public GameObject poemPrefab;

	public RemoteDataManager remoteDataManager;
	
	private int nowPage=0;
	
	private int totalPage=0;
	
	public PoemWithPage poemWithPage;

	public GameObject preButton;
	public GameObject nextButton;

	public GameObject poemObject;
	public GameObject rightObject;

	public string poemType = "0";
	public void ChangeType(string type){
		poemType = type;
		// Resets to page 1 of 1 before the query, so paging starts fresh for the new type.
		nowPage=1;
		totalPage=1;
		ShowPage();
	}

	// Use this for initialization
	void Start ()
	{
		
	}







	void OnEnable(){
		Show();
		ChangeType("1");
		
	}
	
	private void Show(){
		window.transform.localScale=Vector3.zero;
		TweenScale.Begin(window,0.2f,Vector3.one);
		TweenAlpha.Begin(background,0,0);
		TweenAlpha.Begin(background,0.2f,1);
	}	
	public void Close(){
		TweenScale scale= TweenScale.Begin(window,0.2f,Vector3.zero);
		
		TweenAlpha.Begin(background,0.2f,0);
		// The window is destroyed only after the shrink tween finishes.
		scale.callWhenFinished="DestroySelf";
		scale.eventReceiver=gameObject;
	}
	private void DestroySelf(){
		Destroy(gameObject);
	}


	public void Next(){
		nowPage++;
		// For example, on page 3 of 3, nowPage becomes 4, which is clamped back to 3 with no
		// query.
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
	
	private void ShowPage(){
		rightObject.SetActive(true);
		poemObject.SetActive(false);
		PoemWithPage poemPageData = remoteDataManager.QueryPoemWithPage(nowPage,12,poemType,gameObject,"ShowPage");
		if(poemPageData!=null){
			
			this.poemWithPage = poemPageData;
			// The page in the response replaces the requested one.
			nowPage = poemWithPage.Page;
			totalPage = poemWithPage.Total;
			
			// A total of 0 becomes 1, so an empty type still counts page 1 as the last page.
			if(totalPage==0)
				totalPage=1;
			
			// Restarting stops a previous page's staggered fill before the new one begins.
			StopCoroutine("ShowContent");
			StartCoroutine("ShowContent");
		}
	}

	private void RemoveGrid(){
		foreach(Transform child in grid.GetChildList()){

			// DestroyImmediate removes old items now, so the grid does not lay them out with the
			// new ones; Destroy would wait until the end of the frame.
			DestroyImmediate(child.gameObject);
		}
	}

	private void AddChild(Poem obj){
		GameObject child = (GameObject)Instantiate(poemPrefab);
		child.transform.parent = grid.gameObject.transform;
		child.transform.localPosition = Vector3.zero;
		child.transform.localScale = Vector3.one;
		
		child.GetComponent<PoemItemContral>().Poem = obj;
		child.GetComponent<PoemItemContral>().Show();
		
		// Every item opens its content in the same shared poemObject.
		child.GetComponent<PoemItemContral>().contentObject = poemObject;
		
		grid.Reposition();
	}

	IEnumerator ShowContent(){
		RemoveGrid();
		foreach(Poem obj in poemWithPage.List){
			AddChild(obj);
			yield return new WaitForSeconds(0.2f);
		}
		grid.Reposition();
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		if(grid!=null)
			grid.Reposition();

		// Both buttons are shown first, then each is hidden at its end. Page 1 of 1 hides both;
		// page 2 of 3 shows both.
		if(nowPage >1||nowPage!=totalPage){
			preButton.SetActive(true);
			nextButton.SetActive(true);
		}

		if(nowPage <=1){
			preButton.SetActive(false);
		}
		
		if(nowPage == totalPage){
			nextButton.SetActive(false);
		}
	}
}
