/*
 * Runs follow-reading over the day's characters. Each enable hides the three mode buttons, clears
 * the grid and starts the download coroutine with LoadOver. That adds one read button per
 * character 0.2 seconds apart, grows the mode buttons, plays the intro clip and starts from the
 * first character. A started button reaches PlayVoice, which checks it, updates the step and runs
 * PlayVoiceCoroutine. That coroutine plays the voice or, in read-self mode, records and plays back
 * the microphone, then sends SendSelf to the next button, so the day plays as a chain. FollowRead
 * and ReadSelf set isPlayVoice to pick the mode and restart from the first character.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(DownloadService))]
public class followReadStudyContral : studyContralBase
{

	public DownloadService downloadService;

	public GameObject followButton;
	public GameObject readButton;
	public GameObject helpButton;

	public UIGrid grid;
	public List<GameObject> nowGridChildren;

	public GameObject readCharacter;

	public Character nowCharacter;

	public int nowIndex;

	public UILabel step;

	public AudioClip followRead;
	public AudioClip speakLoader;

	public MicphoneContral micphone;

	public bool isPlayVoice = true;

	void Start()
	{
		if(assetBundleManager==null)
		{
			assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
		}
	}

	void OnEnable()
	{
		Init();
	}

	void Init()
	{
		// Zero y and z scale hides the buttons until their grow animations run in
		// AddItemCoroutine.
		followButton.transform.localScale = new Vector3(0.5f, 0, 0);
		readButton.transform.localScale = new Vector3(0.5f, 0, 0);
		helpButton.transform.localScale = new Vector3(0.5f, 0, 0);
		// An earlier run still adding buttons is stopped before the grid is cleared.
		StopCoroutine("AddItemCoroutine");
		RemoveNowGrid();

		dayContent = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWDAY) as DayContent;
		SetStep("0");
		StartCoroutine(downloadService.loadCharacterInFollowRead(dayContent, "LoadOver"));
	}

	public void FollowRead()
	{
		isPlayVoice = true;
		// Restarting PlayTips begins the chain again at the first character, in the new mode, once
		// any sounding clip ends.
		StopCoroutine("PlayTips");
		StartCoroutine("PlayTips");
	}

	public void ReadSelf()
	{
		isPlayVoice = false;
		StopCoroutine("PlayTips");
		StartCoroutine("PlayTips");
	}

	void SetStep(string index)
	{
		step.text = index + "/" + dayContent.TodayTask.Count;
	}

	void LoadOver()
	{
		StartCoroutine("AddItemCoroutine");
	}

	void RemoveNowGrid()
	{
		if (nowGridChildren == null)
		{
			nowGridChildren = new List<GameObject>();
			return;
		}
		foreach (GameObject itemObj in nowGridChildren)
		{
			DestroyImmediate(itemObj);
		}
		nowGridChildren = new List<GameObject>();
	}

	void AddCharacter(Character character)
	{
		GameObject itemObj = (GameObject)Instantiate(readCharacter);

		itemObj.transform.parent = grid.gameObject.transform;
		itemObj.transform.localPosition = Vector3.zero;
		itemObj.transform.localScale = Vector3.one;
		nowGridChildren.Add(itemObj);
		itemObj.GetComponentInChildren<ReadCharacterButtonContral>().Character = character;
		itemObj.GetComponentInChildren<ReadCharacterButtonContral>().loadFinishTarget = gameObject;
		// Each button is given this object and the method name PlayVoice; SendSelf, sent by
		// PlayTips and PlayNext, is how a button is asked to start.
		itemObj.GetComponentInChildren<ReadCharacterButtonContral>().loadFinishFunction = "PlayVoice";
		itemObj.GetComponentInChildren<ReadCharacterButtonContral>().GrowUpAni();
		grid.Reposition();
	}

	/// <summary>
	/// Checks the button with the given Id and unchecks the rest. nowIndex becomes the grid
	/// position of the match and stays unchanged if none matches.
	/// </summary>
	public void SetCharacterCheck(Character character)
	{
		int findIndex = 0;
		foreach (GameObject itemObj in nowGridChildren)
		{
			Character tempCharacter = itemObj.GetComponentInChildren<ReadCharacterButtonContral>().Character;
			if (tempCharacter.Id == character.Id)
			{
				itemObj.GetComponentInChildren<ReadCharacterButtonContral>().OnCheck(true);
				nowIndex = findIndex;
			}
			else
			{
				itemObj.GetComponentInChildren<ReadCharacterButtonContral>().OnCheck(false);
			}
			findIndex++;
		}
	}

	public void PlayVoice(Character character)
	{
		// Stopping the running coroutine first means a tap during playback drops the old
		// character's wait, so only one chain advances.
		StopCoroutine("PlayVoiceCoroutine");

		nowCharacter = character;
		SetCharacterCheck(character);
        // 1-based, so the first button shows "1/N".
        SetStep((nowIndex + 1).ToString());
		StartCoroutine("PlayVoiceCoroutine");
	}

	IEnumerator PlayVoiceCoroutine()
	{
		audio.Stop();
		AssetBundle assetBundle = assetBundleManager.getAssetBundle(SZUtil.getCharacterVoiceUrl(nowCharacter));
		if (assetBundle != null)
		{
			GameObject go = (GameObject)assetBundle.mainAsset;
			audio.clip = go.GetComponent<CharacterExtend>().voice;
			if (isPlayVoice)
			{
				audio.Play();
			}
			else
			{
				// The recording lasts the clip length rounded up plus one second, and the wait
				// lasts the length plus one: a 1.3 second clip records for 3 seconds and waits
				// 2.3.
				micphone.StartRecord(Mathf.CeilToInt(audio.clip.length) + 1);
				yield return new WaitForSeconds(audio.clip.length + 1);
				bool isSound = micphone.DetectSound();
				// With no sound detected, the prompt clip plays and the same character is tried
				// again after 0.5 seconds. It is started by name so that StopCoroutine in
				// PlayVoice can still stop it.
				if (!isSound)
				{
					audio.Stop();
					audio.clip = speakLoader;
					audio.Play();
					while (audio.isPlaying)
					{
						yield return null;
					}
					yield return new WaitForSeconds(0.5f);
					StartCoroutine("PlayVoiceCoroutine");
					yield break;
				}
				else
				{
					// The recording is played back unmuted and muted again once it ends.
					micphone.audio.mute = false;
					micphone.audio.Play();
					while (micphone.audio.isPlaying)
					{
						yield return null;
					}
					micphone.audio.mute = true;
					yield return new WaitForSeconds(0.5f);
				}
			}
		}
		// In follow mode this waits for the voice to end. In read-self mode the voice was never
		// played, so it goes straight on, as it also does when the bundle is missing.
		while (audio.isPlaying)
		{
			yield return null;
		}
		yield return new WaitForSeconds(0.5f);
		PlayNext();

		yield return null;

	}

	/// <summary>
	/// Past the last button nowIndex stays at the last index and the chain stops.
	/// </summary>
	void PlayNext()
	{
		nowIndex++;
		if (nowIndex > nowGridChildren.Count - 1)
		{
			nowIndex = nowGridChildren.Count - 1;
			return;
		}
		nowGridChildren[nowIndex].SendMessage("SendSelf");
	}


	IEnumerator AddItemCoroutine()
	{
		// A PlayTips from an earlier run is stopped so it cannot start buttons while the grid is
		// being rebuilt.
		StopCoroutine("PlayTips");
		foreach (Character character in dayContent.TodayTask)
		{
			AddCharacter(character);
			yield return new WaitForSeconds(0.2f);
		}
		followButton.GetComponent<GrowUpAnimation>().PlayAnim();
		yield return new WaitForSeconds(0.2f);
		readButton.GetComponent<GrowUpAnimation>().PlayAnim();
		yield return new WaitForSeconds(0.2f);
		helpButton.GetComponent<GrowUpAnimation>().PlayAnim();
		yield return new WaitForSeconds(0.2f);
		audio.Stop();
		audio.clip = followRead;
		// The intro clip plays only in follow mode; PlayTips then waits for it before starting the
		// first character.
		if (isPlayVoice)
		{
			audio.Play();
		}
		StartCoroutine("PlayTips");
	}

	/// <summary>
	/// Waits for any sounding clip, then 0.5 seconds, then starts the first grid button.
	/// </summary>
	IEnumerator PlayTips()
	{
		while (audio.isPlaying)
		{
			yield return null;
		}
		yield return new WaitForSeconds(0.5f);
		nowGridChildren[0].SendMessage("SendSelf");

	}

	// Update is called once per frame
	void Update()
	{
	}
}
