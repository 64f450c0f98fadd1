/*
 * Runs a popup that downloads cached resources for a span of days. StartDown asks
 * dataRequestAPIImp for a download list, passing downNum as the day count and getDownUrl as the
 * callback name. On a success code, getDownUrl hands the returned DownloadObj to downloadService,
 * which later messages DownFinish. DownOrStop switches between starting and stopping, and Update
 * polls both services' loading flags every frame to set IsDownloading, which keeps the button
 * caption in step. The window scales up on Start, and Close shrinks it, fades the background and
 * destroys the object once the tween ends.
 */
using UnityEngine;
using System.Collections;

public class DownloadCachesWindowContral : MonoBehaviour {
	public DataRequestAPIImp dataRequestAPIImp;
	public DownloadService downloadService;

	public int downNum;

	public UILabel time1;
	public UILabel time2;

	public GameObject window;
	public GameObject background;

	public GameObject downButton;
	
	public bool isDownloading;
	public bool IsDownloading {
		get{
			return isDownloading;
		}
		set{
			isDownloading=value;
			// The caption is rewritten on every set, and Update sets this every frame, so the
			// button text follows the loading flags.
			if(isDownloading){
				downButton.GetComponentInChildren<UILabel>().text = "停止缓存";
			}else{
				downButton.GetComponentInChildren<UILabel>().text = "开始缓存";
			}
		}
	}
	
	public GameObject closeTarget;
	public string closeMethod;
	public string dayId;

	public int DownNum{
		get{
			return downNum;
		}
		set{
			downNum = value;
			// Only 7 and 30 change the two time labels; any other value is stored but leaves the
			// labels as they were.
			if(downNum == 7){
				time1.text = "一周";
				time2.text = "一周";
			}else if(downNum == 30){
				time1.text = "一月";
				time2.text = "一月";
			}
		}
	}

	void Start () {	
		Show();		
	}

	void OnEnable(){
	}

	void Show(){
		window.transform.localScale = Vector3.zero;
		TweenScale.Begin(window, 0.2f, Vector3.one);
	}

	public void Close () {
		// closeMethod is sent by name, and DontRequireReceiver means a target without that method
		// is skipped without error.
		if(closeTarget != null){
			closeTarget.SendMessage(closeMethod,SendMessageOptions.DontRequireReceiver);
		}
		TweenScale scale = TweenScale.Begin(window, 0.2f, Vector3.zero);	
		TweenAlpha.Begin(background, 0.2f, 0);	
		// The tween calls DestroySelf on this object by name when the 0.2 second shrink finishes,
		// so the window is destroyed only after the animation.
		scale.callWhenFinished = "DestroySelf";
		scale.eventReceiver = gameObject;	
	}
	
	void DestroySelf() {
		Destroy(gameObject);
	}

	public void DownOrStop(){
		if(isDownloading){
			StopDown();
		}else{
			StartDown();
		}
	}

	public void StartDown(){
		//下载sping缓存
		if(dayId != null && dayId != string.Empty){
			StartCoroutine(dataRequestAPIImp.getCacheDownloadListByDayId(this.gameObject, dayId,
		                    								downNum.ToString(),"getDownUrl"));
		}else{
			StartCoroutine(dataRequestAPIImp.getCacheDownloadList(this.gameObject,
		                    								downNum.ToString(),"getDownUrl"));
		}
	}

	void getDownUrl(Hashtable ret){

		ServerMessage message = ret["message"] as ServerMessage;
		// Code "1" marks success; any other code ends here without starting a download or showing
		// a message.
		if(message.Code.Equals("1")){
			DownloadObj obj = ret["info"] as DownloadObj;
			StartCoroutine(downloadService.downloadDaysAllResource(obj, "DownFinish"));
		}else{
			return;
		}
	}

	void DownFinish(){
		MessageCenter mc = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).GetComponent<MessageCenter>();
		mc.ShowMessage(1,"下载完成");
	}

	public void StopDown(){
		dataRequestAPIImp.Stop();
		downloadService.Stop();
	}

	void Update () {
		// When the request service and its loading controller exist, downloading is true while
		// either service reports loading; otherwise only the download service's flag is consulted.
		if(dataRequestAPIImp!=null   && dataRequestAPIImp.loadingObjContral!=null){
			if(dataRequestAPIImp.loadingObjContral.isLoading 
			   ||downloadService.loadingObjContral.isLoading){
				IsDownloading = true;
			}else{
				IsDownloading = false;
			}
		}else if(downloadService.loadingObjContral == null || !downloadService.loadingObjContral.isLoading){
			IsDownloading = false;
		}
	}
}
