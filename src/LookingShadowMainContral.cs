/*
 * Runs the shadow-matching game. After loading, each step replaces the on-screen question with a
 * fresh copy of that step's question object and wires the copy back to this controller. The copy's
 * ShadowQuestion reports completion by sending the method names Right or Wrong to this object, and
 * both pass straight to the base handling.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LookingShadowMainContral : GameBaseContral {

    public GameObject prefab;
    public GameObject questionObject;
    public List<GameObject> questionList;
    public ShadowQuestion nowQuestion;
    public GameObject nowInitQuestion;
    public int rightCount;

    public AudioClip tipClip;

    private void OnEnable() {
        InitContent();
        type = MiniGameMainContral.Type.LookingShadow;
        base.OnEnable();
    }

    public override void CheckAnswer() {
        bool isRight = false;
        isRight = CheckIsRight();
        if (isRight) {
            Right();
        }
        else {
            Wrong();
        }
    }

    private bool CheckIsRight() {
                return false;
    }

    public override void Right() {
        base.Right();
    }

    public override void Wrong() {
        base.Wrong();
    }


    public override void InitContent() {
        StartCoroutine("WaitForGame");
    }

    private IEnumerator WaitForGame() {
        // Polls each frame until miniGame is set, because the bundle URL depends on it.
        while (miniGame == null) {
            yield return null;
        }
        StartCoroutine(downloadService.loadMiniGame(miniGame, "LoadFinish"));
    }

    private void LoadFinish() {
        AssetBundle bundle = assetBundleManager.getAssetBundle(SZUtil.getIntellectGameUrl(miniGame));
        Debug.Log(bundle);
        // Without a bundle, nothing is loaded and no step starts.
        if (bundle != null) {
            GameObject asset = (GameObject)bundle.mainAsset;
            questionList = asset.GetComponent<LookingShadowPrefab>().questionList;
            totalStep = questionList.Count;
            ChangeStep(0);
            PlayVoice();
        }
    }

    public override void ChangeStep(int i) {
        base.ChangeStep(i);
        if (i >= totalStep) return;
        nowQuestion = questionList[i].GetComponent<ShadowQuestion>();
        if (nowInitQuestion != null) {
            // Destroy is deferred to the end of the frame, so the old copy briefly exists
            // alongside the new one.
            Destroy(nowInitQuestion);
        }
        // Copying leaves the bundle's question object unchanged, and the copy's
        // ShadowQuestion.OnEnable shuffles its layout once the copy is active.
        nowInitQuestion = (GameObject)Instantiate(nowQuestion.gameObject);
        nowInitQuestion.SetActive(true);
        nowInitQuestion.transform.parent = questionObject.transform;
        nowInitQuestion.transform.localPosition = Vector3.zero;
        nowInitQuestion.transform.localScale = Vector3.one;
        nowInitQuestion.GetComponent<ShadowQuestion>().mainContral = gameObject;
        // These strings must match the method names in this class, since they are delivered by
        // SendMessage.
        nowInitQuestion.GetComponent<ShadowQuestion>().rightMethod = "Right";
        nowInitQuestion.GetComponent<ShadowQuestion>().wrongMethod = "Wrong";
    }

    public void PlayVoice() {
        // Always plays the general tip clip, because questions in this game carry no clip of their
        // own.
        audio.clip = tipClip;
        audio.Stop();
        audio.Play();
    }


    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
