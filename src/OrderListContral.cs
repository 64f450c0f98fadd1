/*
 * Lists orders page by page in a grid. ShowPage requests a page for the current student, with
 * ShowPageCallBack as the callback name. On a success code, the callback stores the page data,
 * takes nowPage and totalPage from it, and rebuilds the grid with one OrderItemContral row per
 * record. Next and Pre stay within 1 to totalPage, RefreshList reloads page 1, and Update
 * repositions the grid and shows or hides the paging buttons every frame.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class OrderListContral : MonoBehaviour {
	public UIGrid grid;
	public GameObject orderItemPrefab;
	public GameObject setExpressWindowPrefab;

	public OrderRecordWithPage nowOrderRecordWithPage;
	public DataRequestAPIImp  dataRequestAPIImp;

	public int nowPage;
	public int totalPage;
	
	public GameObject nextButton;
	public GameObject preButton;

	void Start () {	
		
	}

	void OnEnable () {	
		ShowPage(1);
	}

	void ShowPage(int page){
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		Student student = studentInfoManager.Student;
		StartCoroutine(dataRequestAPIImp.getOrderList(student.Sid, page.ToString(), "3", this.gameObject, "ShowPageCallBack"));
	}

	void RefreshList(){
		ShowPage(1);
	}

	public void Next(){
		// The counter is moved first and pulled back if it passes totalPage, so on the last page
		// Next makes no request.
		nowPage ++;
		if(nowPage > totalPage){
			nowPage = totalPage;
			return;
		}
		ShowPage(nowPage);
	}

	public void Pre(){
		nowPage --;
		if(nowPage <1){
			nowPage =1;
			return;
		}
		ShowPage(nowPage);
	}

	public void ShowExpressSetWindow(){
		GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		GameObject child = (GameObject)Instantiate(setExpressWindowPrefab);
		child.transform.parent = mainCamera.transform;
		child.transform.localPosition = Vector3.zero;
		child.transform.localScale = Vector3.one;
	}
	
	void ShowPageCallBack(Hashtable ret){
		ServerMessage message = ret["message"] as ServerMessage;
		if(message.Code.Equals("1")){
			nowOrderRecordWithPage = ret["info"] as OrderRecordWithPage;
			nowPage = nowOrderRecordWithPage.Page;
			totalPage = nowOrderRecordWithPage.Total;
			ShowOrderList(nowOrderRecordWithPage.OrderRecordList);
		}else{
			return;
		}
	}

	void RemoveGrid(){
		if(grid == null){
			return;
		}
		foreach(Transform child in grid.GetChildList()){	
			// DestroyImmediate removes rows at once, so rows added right after are not mixed with
			// old ones in the same frame.
			DestroyImmediate(child.gameObject);
		}
	}

	void AddOrderItem(OrderRecord value){
		
		GameObject child = (GameObject)Instantiate(orderItemPrefab);
		child.transform.parent = grid.gameObject.transform;
		child.transform.localPosition = Vector3.zero;
		child.transform.localScale = Vector3.one;	
		child.GetComponent<OrderItemContral>().OrderRecord = value;
		// Each row keeps a link back to this list so its delete callback can send RefreshList.
		child.GetComponent<OrderItemContral>().orderList = this.gameObject;
	}

	void ShowOrderList(List<OrderRecord> list){
		RemoveGrid();
		foreach(OrderRecord value in list){
			AddOrderItem(value);
		}
	}

	void Update () {
		if(grid!=null){
			grid.Reposition();
		}
		// Both buttons are shown first, then hidden at the edges. On page 1 of 3 only Next shows,
		// on 3 of 3 only Pre shows, and on 1 of 1 neither shows.
		if(nowPage > 1 || nowPage != totalPage){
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
