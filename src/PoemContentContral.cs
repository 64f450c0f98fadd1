/*
 * Loads a poem's content from an asset bundle when enabled and places it under contentGameObject.
 * It registers ReadCharacterChange with the content's TextReadContral so the scroll view follows
 * the character being read. That callback computes a scroll-bar target and restarts moveContent,
 * which walks the bar there a step per frame. PlaySound, ReadSelf and ReadSelfNoRecord start
 * TextReadContral playback in different modes; ReadSelf also records from the microphone, and
 * WaitRecord saves that clip under the poem id once playback stops. Disabling destroys the
 * instantiated content, so each enable builds a fresh copy.
 */
using UnityEngine;
using System.Collections;


public class PoemContentContral : MonoBehaviour
{
	public UIScrollView scrolView;
	public UIScrollBar scrollBar;
	public float centerY = -180f;
	public float oldMoveTo;
	public float moveTo;
	public float moveStep=0.002f;
	public Poem poem;
	public DownloadUrl downloadUrl;
	public AssetBundleManager assetBundleManager;

	public GameObject contentGameObject;
	public GameObject rightObject;
	public GameObject content;
	public MicphoneContral micphone;
	public ReplayRecord replayRecordButton;

	private void ReadCharacterChange(GameObject go){
		scrollBar.ForceUpdate();
		scrolView.UpdatePosition();
		// Only characters at or below centerY move the view. For example, centerY -180 and y -380
		// give delta 200; with a view height of 800 the target is 200*2/800 = 0.5.
		if(go.transform.localPosition.y <= centerY){
			float delta = centerY-go.transform.localPosition.y;
			// The scroll bar ends at 1, so the target does too.
			moveTo = Mathf.Min(delta * 2 /getViewHeight(), 1f);
		}
		else{
			moveTo=0;
		}
		// oldMoveTo is only updated inside moveContent, so an unchanged target leaves a running
		// move alone instead of restarting it.
		if(moveTo != oldMoveTo){
			StopCoroutine("moveContent");
			StartCoroutine("moveContent");
		}
	}

	public void ValueChange(float value){
		moveTo = value;
	}

	IEnumerator moveContent(){

		oldMoveTo = moveTo;
		float dis = moveTo-scrollBar.value;
		// The step is a fiftieth of the distance, so a move takes about 50 frames. For example, a
		// distance of 0.5 gives a step of 0.01; the loop can pass moveTo by less than one step.
		moveStep = Mathf.Abs(dis)/50;
		if(dis>0){
			while(scrollBar.value<moveTo){
				
				scrollBar.value+=moveStep;
				scrollBar.ForceUpdate();
				scrolView.OnScrollBar();
				yield return null;
			}
		}
		else if(dis<0){

			while(scrollBar.value>moveTo){
				scrollBar.value-=moveStep;
				scrollBar.ForceUpdate();
				scrolView.OnScrollBar();
				yield return null;
			}
			
		}
	}

	private float getViewHeight(){
		float viewSize = scrolView.gameObject.GetComponent<UIPanel>().GetViewSize().y;
		// Divides the visible height by barSize, the visible fraction, to get the full content
		// height. For example, a 200 view with barSize 0.25 gives 800.
		float viewHeight= viewSize/scrollBar.barSize;
		return viewHeight;
	}

	public void PlaySound(){
		TextReadContral textRead = GetComponentInChildren<TextReadContral>();
		textRead.playSound=true;
		textRead.PlaySound();
		replayRecordButton.StopPlay();
		StopCoroutine("WaitRecord");
		micphone.StopRecord();
	}

	public void ReadSelf(){
		TextReadContral textRead = GetComponentInChildren<TextReadContral>();
		textRead.playSound=false;
		textRead.PlaySound();

		// Records for the clip length rounded up plus one second. For example, a 4.2 s clip gives
		// 5 + 1 = 6 seconds.
		micphone.StartRecord(Mathf.CeilToInt(textRead.audio.clip.length)+1);
		replayRecordButton.StopPlay();
		StopCoroutine("WaitRecord");
		StartCoroutine("WaitRecord");
	}

	public void ReadSelfNoRecord(){
		TextReadContral textRead = GetComponentInChildren<TextReadContral>();
		textRead.playSound=false;
		textRead.PlaySound();
		StopCoroutine("WaitRecord");
		micphone.StopRecord();
	}

	/// <summary>
	/// Polls once per frame until the text audio stops, then saves the microphone clip and
	/// refreshes the replay button.
	/// </summary>
	IEnumerator WaitRecord(){
		TextReadContral textRead = GetComponentInChildren<TextReadContral>();
		while(textRead.audio.isPlaying)
			yield return null;
		micphone.SaveClip(poem.Id);
		replayRecordButton.CheckHasRecord();
	}



	// Use this for initialization
	void Start ()
	{

		
	}

	void OnEnable()
	{
		InitPoem();
	}

	void OnDisable(){
		if(content != null){
			Destroy(content);
		}
	}

	private void InitPoem(){
		rightObject.SetActive(false);
		if(assetBundleManager == null){
			assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
		}


		// downloadUrl and poem must be set before this object is enabled, because the bundle is
		// looked up by downloadUrl.Url.
		content = (GameObject)Instantiate(assetBundleManager.getAssetBundle(downloadUrl.Url).mainAsset);
		content.transform.parent = contentGameObject.transform;
		content.transform.localPosition = Vector3.zero;
		content.transform.localScale = Vector3.one;
		
		
		// ReadCharacterChange is private and is registered only by name here.
		content.GetComponent<TextReadContral>().eventReceiver = this.gameObject;
		content.GetComponent<TextReadContral>().eventMethod = "ReadCharacterChange";

		replayRecordButton.poem = poem;
		replayRecordButton.CheckHasRecord();
		scrollBar.ForceUpdate();
		scrolView.OnScrollBar();



	}


	public void ResetScollView(){
		scrolView.ResetPosition();
	}



	
	// Update is called once per frame
	void Update ()
	{
	
	}

}
