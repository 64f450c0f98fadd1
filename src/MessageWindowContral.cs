/*
 * Runs a paged system-message window. When enabled, it requests page 1 and waits for the book
 * object to be assigned, then plays the book's tween forward and pops the window in when that
 * tween finishes. Each page's messages become item rows in the grid, and an item routes back to
 * ShowItemContent, which marks the message read, switches to the detail view and asks the button
 * to recount unread messages. Close runs the chain in reverse: the window shrinks, ShowBook plays
 * the book tween back, and then the object destroys itself.
 */
using UnityEngine;
using System.Collections;

public class MessageWindowContral : MonoBehaviour {
	public GameObject button;
	public GameObject window;
	public GameObject background;
	public SystemMessageWithPage systemMessageWithPage;
	public GameObject book;
	public int nowPage;
	public int totalPage;
	public UIGrid grid;
	public GameObject systemMessageItem;
	public RemoteDataManager remoteDataManager;
	public GameObject listContent;
	public GameObject itemContent;
	public UILabel itemLabel;
	/// <summary>
	/// Assigning a server page also sets nowPage and totalPage from it, so the paging limits follow
	/// the last response that was loaded.
	/// </summary>
	public SystemMessageWithPage SystemMessageWithPage {
		get {
			return systemMessageWithPage;
		}
		set {
			systemMessageWithPage = value;
			nowPage = systemMessageWithPage.Page;
			totalPage = systemMessageWithPage.Total;
		}
	}
	// Use this for initialization
	void Start () {
	
	}
	void OnEnable(){
		nowPage = 1;
		ShowPage();
		window.transform.localScale = Vector3.zero;
		// Check is started after ShowPage because ShowContent calls StopAllCoroutines, which would
		// otherwise cancel it.
		StopCoroutine("Check");
		StartCoroutine("Check");
	}
	private IEnumerator Check(){
		// OnEnable runs during Instantiate, before the spawner assigns book, so this loop polls
		// once per frame until book is set.
		while(book == null){
			yield return null;
		}
		book.GetComponent<TweenPosition>().eventReceiver = gameObject;
		book.GetComponent<TweenPosition>().callWhenFinished = "Show";
		book.GetComponent<TweenPosition>().PlayForward();
	}

	private void Show(){
		if(window!=null){
			window.transform.localScale = Vector3.zero;
			TweenScale.Begin(window,0.2f,Vector3.one);
		}
		if(background!=null){
			TweenAlpha.Begin(background,0,0);
			TweenAlpha.Begin(background,0.2f,1);
		}


	}
	public void Close(){
		TweenScale ts = TweenScale.Begin(window,0.2f,Vector3.zero);
		if(background!=null){
			TweenAlpha.Begin(background,0.2f,0);
		}
		ts.callWhenFinished = "ShowBook";
		ts.eventReceiver = gameObject;
	}
	private void ShowBook(){
		book.GetComponent<TweenPosition>().eventReceiver = gameObject;
		book.GetComponent<TweenPosition>().callWhenFinished = "DestroySelf";
		book.GetComponent<TweenPosition>().PlayReverse();
	}
	private void DestroySelf(){
		Destroy(gameObject);
	}
	public void Next() {
		nowPage++;
		// Clamps at the last page: with totalPage 3, calling Next on page 3 leaves nowPage at 3
		// and skips the reload.
		if(nowPage>totalPage){
			nowPage = totalPage;
			return;

		}
		ShowPage ();
	}
	public void Pre() {
		nowPage --;
		if(nowPage<1){
			nowPage = 1;	
			return;
		}
		ShowPage ();

	}
	public void ShowPage(){
		listContent.SetActive(true);
		itemContent.SetActive(false);
		// Requests page nowPage with 6 items and hands over this object and the name "ShowPage"; a
		// null result leaves the current list unchanged.
		SystemMessageWithPage smwp = remoteDataManager.QuerySystemMessageWithPage(nowPage,6,gameObject,"ShowPage");
		if(smwp!=null){
			this.SystemMessageWithPage = smwp;
			ShowContent();	
		}
	}
	private void ShowContent(){
		StopAllCoroutines();
		StartCoroutine("ShowList");
	}
	private void RemoveGrid(){
		foreach(Transform child in grid.GetChildList()){
			// DestroyImmediate removes the old rows at once, so the grid's Reposition sees only
			// the new page's rows.
			DestroyImmediate(child.gameObject);
		}
	}
	private void AddChild(SystemMessage obj){
		GameObject item = GameObject.Instantiate(systemMessageItem)as GameObject;
		item.transform.parent = grid.gameObject.transform;
		item.transform.localPosition = Vector3.zero;
		item.transform.localScale = Vector3.one;
		item.GetComponent<SystemMessageItemContral>().Content = obj;
		item.GetComponent<SystemMessageItemContral>().window = gameObject;
		Util.AddDepth(item,Util.MaxDepth(gameObject));
		grid.Reposition();
	}
	private void UpdateMessageState(SystemMessage obj){
		DBManager db = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_DBMANAGER).GetComponent<DBManager>();
		db.UpdateSystemMessageState(obj);
	}
	private void ShowItemContent(SystemMessage obj){
		UpdateMessageState(obj);
		listContent.SetActive(false);
		itemContent.SetActive(true);
		Util.AddDepth(itemContent,Util.MaxDepth(gameObject));
		itemLabel.text = string.Empty;
		// The NGUI color markup renders the body text in black.
		itemLabel.text = "[000000]"+obj.Content+"[-]";
		this.GetComponentInChildren<UIScrollBar>().value = 0;
		this.GetComponentInChildren<UIScrollView>().UpdatePosition();
		this.GetComponentInChildren<UIScrollBar>().ForceUpdate();
		// Lets the button refresh its unread count now that this message has been marked read.
		button.SendMessage("CheckMessage",SendMessageOptions.DontRequireReceiver);
	}
	private IEnumerator ShowList(){
		RemoveGrid();
		foreach(SystemMessage obj in systemMessageWithPage.List){
			AddChild(obj);
		}
		yield return null;
		grid.Reposition();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
