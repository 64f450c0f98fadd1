/*
 * Acts as the button for one graded reading book. Setting Read picks the cover sprite by id and
 * shows the lock unless the student is VIP and the book id does not exceed the study task's DayId.
 * DownloadRead repeats these checks and opens the upgrade or dialog window when they fail.
 * Otherwise it requests the URL with type "7". StartDownload stores the URL globally and downloads
 * it, and DownloadFinsh stores the read id and loads the read scene asynchronously.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class ReadBookButtonContral : MonoBehaviour
{
	public UILabel title;

	private Read read;

	public DataRequestAPIImp dataRequestAPIImp;
	public DownloadService downloadService;
	public GameObject lockObj;

	public Read Read{
		get{
			return read;
		}
		set{
			read = value;
			GetComponentInChildren<UISprite>().spriteName = "阶梯阅读封面-"+read.Id;


			StudentInfoManager info = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
			if(info.IsVIP){
				// For example, DayId "5" locks book 6 and unlocks book 5. int.Parse throws if
				// DayId is not numeric.
				if(int.Parse(info.StudyTask.DayId)<read.Id){
					lockObj.SetActive(true);
				}else{
					lockObj.SetActive(false);
				}
			}else{
				lockObj.SetActive(true);
			}



		}
	}

	public void DownloadRead(){

		StudentInfoManager info = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();

		// Non-VIP students are sent to the upgrade window before the day check.
		if(!info.IsVIP){

			GetComponentInParent<ReadListObjectContral>().OpenUpdateWindow();
			return;
		}

		if(int.Parse(info.StudyTask.DayId)<read.Id){
			GetComponentInParent<ReadListObjectContral>().OpenDialogWindow();
			return;
		}

		StartCoroutine(dataRequestAPIImp.getDownloadUrl("7",read.Id.ToString(),gameObject,"StartDownload"));
	}

	private void StartDownload(Hashtable ret){
		ServerMessage message = ret["message"] as ServerMessage;
		if(message.Code.Equals("1")){
		}else{
			// Any code other than "1" stops here without downloading.
			return;
		}

		DownloadUrl downloadUrl = ret["info"] as DownloadUrl;

		// Saved globally next to the read id set in DownloadFinsh, so both survive the scene
		// change.
		GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_NOWREADDOWNLOAD,downloadUrl);


		List<DownloadUrl> list = new List<DownloadUrl>();
		list.Add(downloadUrl);
		StartCoroutine(downloadService.downloadRead(list,"DownloadFinsh"));
	}
	private void DownloadFinsh(){
		GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_NOWREADID,read.Id.ToString());
		StartCoroutine(GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>().loadSceneAsync(GlobalStaticParameter.SCENE_READ));
	}
	
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
