/*
 * Represents one poem in the list and drives loading it. Setting Poem fills the title label.
 * GetDownloadUrl requests the poem's URL with type "9", and StartDownload adds it to downloadList.
 * If the student has no local recording, it also requests one from the server, and RecordCallBack
 * appends it when present. Either path downloads the list; DownloadFinsh then loads only the poem
 * entry. LoadFinish hands the URL and poem to the shared content object and activates it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class PoemItemContral : MonoBehaviour
{
	private Poem poem;
	public Poem Poem{
		get{
			return poem;
		}
		set{
			poem = value;

			// Looks up the label lazily, since the setter can run right after Instantiate, before
			// Start.
			if(title==null){
				title = GetComponentInChildren<UILabel>();
			}
			title.text=poem.Title;
		}
	}
	
	public UILabel title;

	public DataRequestAPIImp dataRequestAPIImp;
	public DownloadService downloadService;
	public DownloadUrl downloadUrl;
	public GameObject contentObject;
	public List<DownloadUrl> downloadList; 



	public void Show(){
		AnimationBase[] animationBase = GetComponentsInChildren<AnimationBase>();
		foreach(AnimationBase ani in animationBase){
			ani.gameObject.SendMessage("PlayAnim",SendMessageOptions.DontRequireReceiver);
		}
	}

	public void GetDownloadUrl(){
		StartCoroutine(dataRequestAPIImp.getDownloadUrl("9",poem.Id,gameObject,"StartDownload"));
	}

	private void StartDownload(Hashtable ret){
		ServerMessage message = ret["message"] as ServerMessage;
		// Any code other than "1" ends the chain without a download.
		if(message.Code.Equals("1")){


		}else{
			return;
		}
		downloadUrl = ret["info"] as DownloadUrl;


		if(downloadList==null)
			downloadList = new List<DownloadUrl>();
		downloadList.Add(downloadUrl);




		Student student = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>().Student;





		Debug.Log(SZUtil.hasRecord(student.Sid,poem.Id));
		// A local recording makes the server request unnecessary, so only the poem itself is
		// downloaded.
		if(!SZUtil.hasRecord(student.Sid,poem.Id)){

			StartCoroutine(dataRequestAPIImp.getPoemRecord(poem.Id,gameObject,"RecordCallBack"));
		}else{
			
			StartCoroutine(downloadService.downloadRead(downloadList,"DownloadFinsh"));
		}
		


	}

	private void RecordCallBack(Hashtable ret){
		ServerMessage message = ret["message"] as ServerMessage;
		if(message.Code.Equals("1")){
			
		}else{
			// Without the server recording, the poem still downloads.
			StartCoroutine(downloadService.downloadRead(downloadList,"DownloadFinsh"));
			return;
		}
		// A success code with no info means the server has no recording for this poem.
		if(ret["info"]==null){
			StartCoroutine(downloadService.downloadRead(downloadList,"DownloadFinsh"));
		}else{

			if(downloadList==null)
				downloadList = new List<DownloadUrl>();
			DownloadUrl record = ret["info"] as DownloadUrl;
			Debug.Log(record.Url);
			Debug.Log(record.RawUrl);
			downloadList.Add(record);
			StartCoroutine(downloadService.downloadRead(downloadList,"DownloadFinsh"));
		}
	}

	
	private void DownloadFinsh(){
		// Loads only the poem's own URL; the recording added to the list is downloaded but not
		// loaded here.
		StartCoroutine(downloadService.loadRead(downloadUrl,"LoadFinish"));
	}

	private void LoadFinish(){
		
		contentObject.GetComponent<PoemContentContral>().downloadUrl=downloadUrl;
		contentObject.GetComponent<PoemContentContral>().poem = poem;
		
		// Activation runs PoemContentContral.OnEnable, which needs downloadUrl and poem, so these
		// are assigned first.
		contentObject.SetActive(true);
	}


	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
