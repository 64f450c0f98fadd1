/*
 * Drives the system-message button: it shows a badge with the unread count and spawns the message
 * window with references back to this button and to the book.
 */
using UnityEngine;

public class SystemMessageButtonContral : MonoBehaviour {
	public RemoteDataManager remoteDataManager;
	public GameObject windowPrefab;
	public GameObject book;
	public GameObject newMessageNum;
	// Use this for initialization
	void Start () {
	
	}
	void OnEnable(){
		newMessageNum.SetActive(false);
		CheckMessage();
	}
	private void CheckMessage(){
		// A result of -1 means no count was returned, so the badge stays as it is.
		// MessageWindowContral also triggers this method through SendMessage after a message is
		// read.
		int num = remoteDataManager.QueryUnReadSystemMessage(gameObject,"CheckMessage");
		if(num!=-1){
			ShowNewMessage(num);
		}
	}
	private void ShowNewMessage(int count){
		if(count==0){
			newMessageNum.SetActive(false);
		}else{
			newMessageNum.SetActive(true);
			newMessageNum.GetComponentInChildren<UILabel>().text = count.ToString();
		}
	}
	public void ShowMessageWindow() {
		GameObject obj = GameObject.FindGameObjectWithTag("MainCamera");
		GameObject window = GameObject.Instantiate(windowPrefab)as GameObject;
		window.transform.parent = obj.transform;
		window.transform.localPosition = Vector3.zero;
		window.transform.localScale = Vector3.one;
		// Set right after Instantiate; the window's Check coroutine waits until book is assigned.
		window.GetComponent<MessageWindowContral>().book = book;
		window.GetComponent<MessageWindowContral>().button = gameObject;
		Util.AddDepth(window,100);
	}
	// Update is called once per frame
	void Update () {
	
	}
}
