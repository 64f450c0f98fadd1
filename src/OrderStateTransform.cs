/*
 * Maps an order state code to its display text by position in the parallel code and name arrays,
 * and shows a fallback text for any code not listed.
 */
using UnityEngine;

public class OrderStateTransform : CodeTransform {
	private string[] code={"0","1","2"};
	private string[] name={"失效","已支付","未支付"};

	void Start () {	
			
	}

	public override void SetCode(string value){
		for(int i=0;i<code.Length;i++){
			if(value.Equals(code[i])){
				label.text = name[i];
				return;
			}
		}
		label.text = "未知";
	}

	public override void SetBlank(){
		label.text = string.Empty;
	}
	
	void Update () {
	
	}
}
