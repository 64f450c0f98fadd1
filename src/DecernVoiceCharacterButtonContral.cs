/*
 * A character choice button. Setting Character shows its source text, and Show plays a zoom
 * animation. Wrong and Right play feedback animations and disable the collider so the button can't
 * be picked again. SendSelf passes the character to loadFinishTarget through SendMessage.
 */
using UnityEngine;

public class DecernVoiceCharacterButtonContral : MonoBehaviour {
	
	public UILabel zi;
	private Character character;
	
	public GameObject loadFinishTarget;
	public string loadFinishFunction;
	
	void Start () {
	
	}
	
	//发送加载完成消息
	public void SendSelf(){

		// DontRequireReceiver avoids an error when the target has no method with this name.
		loadFinishTarget.SendMessage(loadFinishFunction,character,SendMessageOptions.DontRequireReceiver);
	}
	
	public Character Character{
		get{
			return character;
		}
		
		set{
			character = value;
			zi.text = character.Source;
		}
	}
	
	//显示 按钮
	public void Show(){
		GetComponentInChildren<RoundZoomOut>().PlayAnim();
	}
	
	//选中错误
	public void Wrong(){
		GetComponentInChildren<UISprite>().spriteName = "识字-识字辨音-汉字-错误-背景";
		GetComponentInChildren<ShakeAnimation>().PlayAnim();
		gameObject.GetComponent<BoxCollider>().enabled =false;
	}
	
	//选中正确
	public void Right(){
		GetComponentInChildren<ShowRightMarkAnimation>().ShowMark();
		CheckAnimation [] cas =  GetComponentsInChildren<CheckAnimation>();
		foreach(CheckAnimation ca in cas){
			ca.PlayAnim();
		}
		
		gameObject.GetComponent<BoxCollider>().enabled =false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
