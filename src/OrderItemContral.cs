/*
 * Represents one row in the order list: setting OrderRecord fills the name, state codes and
 * creation time. ShowDetail opens an OrderDetail window under the main camera with this row's
 * record. DeleteOrder asks the server to hide the order, and on success the callback shows a
 * message and tells the owning list, by message, to refresh.
 */
using UnityEngine;
using System.Collections;

public class OrderItemContral : MonoBehaviour {

	public UILabel name;
	public CodeTransform orderState;
	public CodeTransform dispatchState;
	public UILabel boughtTime;

	private OrderRecord orderRecord;
	public OrderRecord OrderRecord{
		get{
			return orderRecord;
		}
		set{
			orderRecord = value;
			name.text = orderRecord.Products;
			orderState.SetCode(orderRecord.State);
			dispatchState.SetCode(orderRecord.DispatchState);
			boughtTime.text = Util.GetDateDisplay(orderRecord.CreateTime, "yyyy-MM-dd HH:mm:ss");
		}
	}

	public GameObject orderDetailPrefab;

	public void ShowDetail(){
		GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
		GameObject child = (GameObject)Instantiate(orderDetailPrefab);
		child.transform.parent = mainCamera.transform;
		child.transform.localPosition = Vector3.zero;
		child.transform.localScale = Vector3.one;
		child.GetComponent<OrderDetail>().OrderRecord = orderRecord;
	}

	public DataRequestAPIImp dataRequestAPIImp;
	public GameObject orderList;
	public void DeleteOrder(){
		// Rows are created from a prefab, so a missing loading controller is borrowed from the
		// list's DataRequestAPIImp before the request starts.
		if(dataRequestAPIImp.loadingObjContral == null){
			dataRequestAPIImp.loadingObjContral = orderList.GetComponent<DataRequestAPIImp> ().loadingObjContral;
		}
		// Passes "0" with the order id to setOrderShow; DeleteOrderCallBack receives the reply by
		// name.
		StartCoroutine(dataRequestAPIImp.setOrderShow(orderRecord.Id, "0", this.gameObject, "DeleteOrderCallBack"));
	}

	void DeleteOrderCallBack(Hashtable ret){
		ServerMessage message = ret["message"] as ServerMessage;
		if(message.Code.Equals("1")){
			MessageCenter mc = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).GetComponent<MessageCenter>();
			mc.ShowMessage(1,"删除成功");
			// orderList is set by OrderListContral when the row is added, and RefreshList there
			// reloads page 1.
			orderList.SendMessage("RefreshList");
		}else{
			return;
		}
	}
	
	void Start () {
	
	}
	
	void Update () {
	
	}
}
