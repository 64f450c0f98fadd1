/*
 * Acts as the replay button for the student's own recording of the current poem. CheckHasRecord
 * builds the path <base>/<Sid>/Clips/<poemId>.wav, where base is temporaryCachePath for system
 * types "1" and "2" and persistentDataPath otherwise. The button is active only when that file
 * exists. PlayRecord loads the file through downloadService; DownloadFinish plays it and asks the
 * parent PoemContentContral to run ReadSelfNoRecord.
 */
using UnityEngine;
using System.IO;

public class ReplayRecord : MonoBehaviour
{
	public Poem poem;
	public AudioClip clip;
	public DownloadService downloadService;

	public string path;


	void OnEnable()
	{
		CheckHasRecord();
		
	}
	
	public bool CheckHasRecord(){
		
		// Without a poem, audio is cleared and the button hidden.
		if(poem==null){
			audio.clip = null;
			audio.Stop();
			gameObject.SetActive(false);
			return false;
		}

		// Any playing clip is dropped before each check, so a check also stops replay.
		audio.clip=null;
		audio.Stop();
		StudentInfoManager info = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
		
		path = string.Empty;
		if(Util.getSystemType().Equals("2")){
			
			path = Path.Combine(Application.temporaryCachePath, info.Student.Sid);
		}else if(Util.getSystemType().Equals("1")){
			
			path = Path.Combine(Application.temporaryCachePath, info.Student.Sid);
		}else{
			path = Path.Combine(Application.persistentDataPath, info.Student.Sid);
		}
		
		path = Path.Combine(path, "Clips");
		path = Path.Combine(path, poem.Id+".wav");
		if (File.Exists(path)){
			gameObject.SetActive(true);
			return true;
		}else{
			gameObject.SetActive(false);
			return false;
		}
		
	}
	public void PlayRecord(){
		// Refreshes path and rechecks the file, so a deleted recording is not loaded.
		if(!CheckHasRecord()){
			return;
		}	
		
		StartCoroutine(downloadService.loadAudioClipByPath(path,"DownloadFinish"));
	}
	
	public void StopPlay(){
		audio.Stop();
	}
	private void DownloadFinish(AudioClip record){
		clip = record;
		audio.clip = record;
		audio.Stop();
		audio.Play();

		Debug.Log(1);
		
		if(GetComponentInParent<PoemContentContral>()!=null){
			// The parent's ReadSelfNoRecord stops microphone capture and any pending WaitRecord
			// save.
			GetComponentInParent<PoemContentContral>().ReadSelfNoRecord();
		}
	}
	void Start ()
	{
	
	}
	void Update ()
	{
	
	}
}
