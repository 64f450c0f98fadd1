/*
 * Fills one row of the message list, and ShowContent hands the row's message to the window's
 * ShowItemContent.
 */
using UnityEngine;

public class SystemMessageItemContral : MonoBehaviour {
	public UILabel title;
	public UILabel time;
	public UISprite sprite;
	public GameObject window;
	private SystemMessage content;

	public SystemMessage Content {
		get {
			return content;
		}
		set {
			content = value;
			title.text = "[000000]"+content.Title+"[-]";
			time.text = Util.GetTimeDisplay(content.CreateTime,"yyyy-MM-dd");
			// An IsRead value of "1" picks the read sprite; null or any other value shows the
			// new-message sprite.
			if(content.IsRead!=null&&content.IsRead.Equals("1")){
				sprite.spriteName = "小配图-已读消息";
			}else{
				sprite.spriteName = "小配图-新消息";
			}
		}
	}
	public void ShowContent(){
		window.SendMessage("ShowItemContent",content,SendMessageOptions.DontRequireReceiver);
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
