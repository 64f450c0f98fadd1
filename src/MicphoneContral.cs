/*
 * Records from the default microphone into the attached AudioSource's clip and uploads it. OpenMic
 * or StartRecord begins a non-looping recording at 11025 Hz, and StopRecord ends it. DetectSound
 * sums absolute sample values to tell sound from silence. SaveClip writes the clip through
 * AudioSave, reads path + ".wav" back through downloadService, and hands the bytes with the stored
 * poem id to dataRequestAPIImp. Update shows the attached sprite while recording, or at all times
 * when hideNotRecord is false.
 */
using UnityEngine;
using System.Collections;


[RequireComponent(typeof(AudioSource))]

public class MicphoneContral : MonoBehaviour
{



    public string[] devices;
    public string defaultDevice;
    public AudioClip clip;
    public bool isRecording;
    public DataRequestAPIImp dataRequestAPIImp;
    public DownloadService downloadService;
    public string poemId;
    /// <summary>
    /// Sets how many seconds OpenMic records; StartRecord takes its own length instead.
    /// </summary>
    public int recordTime = 2;
    /// <summary>
    /// The threshold is compared with the sum of absolute sample values, not an average, so longer
    /// clips pass it more easily.
    /// </summary>
    public float minSound = 1000;
    public bool hideNotRecord = true;

    void Start()
    {

    }

    void OnEnable()
    {
        InitDevice();
    }

    public void ShowErrorMessage(string msg)
    {
        MessageCenter messageCenter = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MESSAGE).GetComponent<MessageCenter>();

		messageCenter.ShowMessageError(1,msg);
    }

    void InitDevice()
    {
      
    }

    public void OpenMic()
    {
		/*
		 * 删除旧录音剪辑
         */
		try{
			// Clears the old clip first. If Microphone.Start throws, clip stays null and an error
			// message is shown.
			clip = null;

			/*
			 * 设置录音数据
			 * devicename 麦克风设备名
			 * loop  是否循环录音
			 * recordTime 录音片段
			 * 录音采样频率  11025
			 */

			/*
			 * 创建音频剪辑
			 * 录音采样频率  11025
			 */

			clip = Microphone.Start(null, false, recordTime, 11025);//建议不要修改频率，否者录音会变声

			/*
			 * 设置录音剪辑到播放控件里
			 */
			audio.clip = clip;


		}catch(System.Exception e){
			ShowErrorMessage("没有麦克风，不能录音了。");
		}
    }

	public void StartRecord(int time)
    {
		/*
		 * 删除旧录音剪辑
         */
		try{
			clip = null;

			/*
			 * 设置录音数据
			 * devicename 麦克风设备名
			 * loop  是否循环录音
			 * recordTime 录音片段
			 * 录音采样频率  11025
			 */

			/*
			 * 创建音频剪辑
			 * 录音采样频率  11025
			 */

			clip = Microphone.Start(null, false, time, 11025);//建议不要修改频率，否者录音会变声

			/*
			 * 设置录音剪辑到播放控件里
			 */
			audio.clip = clip;


		}catch(System.Exception e){
			ShowErrorMessage("没有麦克风，不能录音了。");
		}
    }
    public void StopRecord()
    {
        // Ends recording on the default device; the clip keeps what was captured up to this point.
        Microphone.End(null);
    }

    //播放录音
    IEnumerator playRecord()
    {

        //等待麦克风停止录音
        while (Microphone.IsRecording(null))
        {
            // Waits frame by frame until the microphone stops before playing the clip.
            yield return 0;
        }
		//播放录音
		audio.Play();
		
		// The buffer holds every sample of every channel.
		float[] samples = new float[clip.samples * clip.channels];
		audio.clip.GetData(samples, 0);
		float sample = 0;
		for (int i = 0; i < samples.Length; i++) {
			sample += Mathf.Abs(samples[i]);
		}



	}

    public void SaveClip(string id)
    {
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        string path = string.Empty;
        // System types "1" and "2" both save under temporaryCachePath, and any other value uses
        // persistentDataPath. Each student gets a folder named by Sid.
        if (Util.getSystemType().Equals("2"))
        {
            path = System.IO.Path.Combine(Application.temporaryCachePath, studentInfoManager.Student.Sid);
        }
        else if (Util.getSystemType().Equals("1"))
        {
            path = System.IO.Path.Combine(Application.temporaryCachePath, studentInfoManager.Student.Sid);
        }
        else
        {
            path = System.IO.Path.Combine(Application.persistentDataPath, studentInfoManager.Student.Sid);
        }
        path = System.IO.Path.Combine (path, "Clips");
        if (!System.IO.Directory.Exists(path)) {
			System.IO.Directory.CreateDirectory (path);
		}
        // poemId is kept for UpdateRecord, which runs later as a callback, so a second SaveClip
        // before then changes the id it sends.
        this.poemId = id;
        path = System.IO.Path.Combine (path, id);
        AudioSave.Save(path, audio.clip);
        // UpdateRecord is called by name with the bytes of the saved file.
        StartCoroutine(downloadService.getAudioClipDataByPath(path + ".wav", "UpdateRecord"));
	}

    void UpdateRecord(byte[] sound)
    {
        StartCoroutine(dataRequestAPIImp.savePoemRecord(sound, this.poemId, gameObject, "finish"));
    }

    void finish()
    {
        
    }

	public bool DetectSound()
    {
        // clip must be set. For example, 22050 samples averaging 0.05 in magnitude sum to about
        // 1102, which is above the default 1000.
        float[] samples = new float[clip.samples * clip.channels];
        float sample = 0;
        audio.clip.GetData(samples, 0);
        for (int i = 0; i < samples.Length; i++)
        {
            sample += Mathf.Abs(samples[i]);
        }

        //滤掉杂音，取灵敏值
        if (sample > minSound)
        {
            return true;
        }
        return false;

    }

    void Update()
    {
        // The sprite is hidden only when the microphone is idle and hideNotRecord is true. In
        // every other case isRecording is set true, including idle with hideNotRecord false.
        if (!Microphone.IsRecording(null) && hideNotRecord)
        {
            GetComponent<UISprite>().alpha = 0;
            isRecording = false;
        }
        else
        {
            isRecording = true;
            GetComponent<UISprite>().alpha = 1;
        }

    }
}
