/*
 * Drives the literacy matching game. After the question bundle loads, each step shuffles the
 * question's items onto the fixed containers. A coroutine then plays each item's voice, hides the
 * drag items, and deals them in random order into grid slots for the player to match back.
 * Containers judge drops themselves and call CheckAnswer, which reaches Right only once every
 * container is marked right. ResetGrid and the restarted MoveDragItems coroutine keep a new step
 * from mixing with the previous step's layout.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class InterestingLiteracyMainContral : GameBaseContral {

    public InterestingLiteracyQuestion nowQuestion;
    public List<InterestingLiteracyQuestion> questionList;
    public List<InterestingLiteracyContainer> containerList;
    public List<Transform> positionList;

    public AudioClip tipClip;

    private void OnEnable() {
        InitContent();
        type = MiniGameMainContral.Type.InterestingLiteracy;
        base.OnEnable();
    }

    public override void CheckAnswer() {
        bool isRight = true;
        // Returns as soon as any container is still unmatched, so Right runs only when all are
        // right.
        foreach(InterestingLiteracyContainer container in containerList){
            if (!container.isRight) {
                return;
            }
        }
        if (isRight) {
            Right();
        } else {
            Wrong();
        }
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
        // Waits each frame until miniGame is assigned, because the bundle URL depends on it.
        while (miniGame == null) {
            yield return null;
        }
        StartCoroutine(downloadService.loadMiniGame(miniGame, "LoadFinish"));
    }

    private void LoadFinish() {
        AssetBundle bundle = assetBundleManager.getAssetBundle(SZUtil.getIntellectGameUrl(miniGame));
        // With no bundle, nothing is loaded and no step starts.
        if (bundle != null) {
            GameObject asset = (GameObject)bundle.mainAsset;
            questionList = asset.GetComponent<InterestingLiteracyPrefab>().questionList;
            totalStep = questionList.Count;
            ChangeStep(0);
            PlayVoice();
        }
    }

    public override void ChangeStep(int i) {
        base.ChangeStep(i);
        if (i >= totalStep) return;
        nowQuestion = questionList[i];
        // The shuffled order is written back into the question, and only the first
        // containerList.Count items are shown, so itemList must hold at least that many.
        nowQuestion.itemList = Util.randomList<InterestingLiteracyItem>(nowQuestion.itemList);
        nowQuestion.itemList = Util.randomList<InterestingLiteracyItem>(nowQuestion.itemList);
        nowQuestion.itemList = Util.randomList<InterestingLiteracyItem>(nowQuestion.itemList);
        for (int j = 0; j < containerList.Count; j++) {
            containerList[j].Item = nowQuestion.itemList[j];
        }
        // Pulls any drag items still in grid slots back to their containers and marks those
        // containers as not ready to check.
        ResetGrid();
        // Stopping by name first keeps two dealing coroutines from running after a quick step
        // change.
        StopCoroutine("MoveDragItems");
        StartCoroutine("MoveDragItems");
    }

    private void ResetGrid() {
        foreach (Transform trans in positionList) {
            if (trans.gameObject.GetComponentInChildren<InterestingLiteracyDragItem>() != null) {
                trans.gameObject.GetComponentInChildren<InterestingLiteracyDragItem>().parent.gameObject.GetComponent<DragContainerCenter>().isReadyToCheck = false;
                trans.gameObject.GetComponentInChildren<InterestingLiteracyDragItem>().ResetToParent();
            }
        }
    }

    private IEnumerator MoveDragItems() {
        // The first item voice starts three seconds into the step.
        yield return new WaitForSeconds(3f);
        List<InterestingLiteracyContainer> tempList = new List<InterestingLiteracyContainer>();
        float waitTime = 0f;
        foreach(InterestingLiteracyContainer container in containerList){
            PlayObjectVoice(container.gameObject);
            container.dragItem.gameObject.GetComponent<ZoomInAndOutAnimation>().animTime = container.item.audioClip.length;
            container.dragItem.gameObject.GetComponent<ZoomInAndOutAnimation>().PlayAnim();
            // PlayObjectVoice has just started this item's clip, so the loop waits for that clip
            // to end before the next item; the zoom animation lasts as long as the clip.
            while (audio.isPlaying) {
                yield return null;
            }
        }
        for (int i = 0; i < containerList.Count; i++) {
            tempList.Add(containerList[i]);
            float time = containerList[i].dragItem.gameObject.GetComponent<ZoomInAnimation>().animTime;
            // The coroutine waits for the longest hide animation; for example, times of 0.5 and
            // 0.8 give a 0.8 second wait.
            if (time > waitTime) {
                waitTime = time;
            }
            containerList[i].dragItem.Dispear();
        }
        yield return new WaitForSeconds(waitTime);
        tempList = Util.randomList<InterestingLiteracyContainer>(tempList);
        tempList = Util.randomList<InterestingLiteracyContainer>(tempList);
        tempList = Util.randomList<InterestingLiteracyContainer>(tempList);
        int count = 0;
        foreach(InterestingLiteracyContainer container in tempList){
            // positionList needs at least as many slots as there are containers, and newParent
            // lets ResetToNewParent return the item here.
            container.dragItem.gameObject.transform.parent = positionList[count];
            container.dragItem.newParent = positionList[count].gameObject;
            container.dragItem.gameObject.transform.localPosition = Vector3.zero;
            container.dragItem.ShowToChoose();
            // Only from now on may the container judge drops, and the timer starts after every
            // item has been dealt.
            container.GetComponent<DragContainerCenter>().isReadyToCheck=true;
            count++;
        }
        StartTimeCount();
    }

    public void PlayVoice() {
        // Falls back to tipClip when the question has no clip.
        if (nowQuestion.audioClip != null) {
            audio.clip = nowQuestion.audioClip;
        } else {
            audio.clip = tipClip;
        }
        audio.Stop();
        audio.Play();
    }

    public void PlayObjectVoice(GameObject go) {
            // go must carry an InterestingLiteracyContainer; the shared audio source is restarted
            // with that container's item clip.
            audio.clip = go.GetComponent<InterestingLiteracyContainer>().item.audioClip;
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
