/*
 * Shows one order's fields in a window. OnEnable blanks every field so nothing from a previous
 * order remains, and setting OrderRecord fills them from the record. OrderItemContral sets the
 * record right after instantiating the prefab, which runs OnEnable first.
 */
using UnityEngine;

public class OrderDetail : WindowBase {

	public UILabel name;
	public CodeTransform orderState;
	public CodeTransform dispatchState;
	public UnitFormat markPrice;
	public UnitFormat payPrice;
	public UILabel contact;
	public UILabel phone;
	public UILabel address;
	public UILabel express;

	private OrderRecord orderRecord;
	public OrderRecord OrderRecord{
		get{
			return orderRecord;
		}
		set{
			// The setter reads the record at once, so the value must not be null. The express
			// label stays empty even when a record is set.
			orderRecord = value;
			name.text = orderRecord.Products;
			orderState.SetCode(orderRecord.State);
			dispatchState.SetCode(orderRecord.DispatchState);
			markPrice.labelValue = orderRecord.MarkPrice;
			payPrice.labelValue = orderRecord.Amount;
			contact.text = orderRecord.Contact;
			phone.text = orderRecord.Phone;
			address.text = orderRecord.Address;
			express.text = string.Empty;
		}
	}

	void Start () {		
		
	}

	public override void OnEnable(){
		base.OnEnable();
		name.text = string.Empty;
		orderState.SetBlank();
		dispatchState.SetBlank();
		markPrice.labelValue = string.Empty;
		payPrice.labelValue = string.Empty;
		contact.text = string.Empty;
		phone.text = string.Empty;
		address.text = string.Empty;
		express.text = string.Empty;
	}
	
	void Update () {	
	
	}
}
