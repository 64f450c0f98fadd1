/*
 * Runs one grouping mini-game: once miniGame is set, it loads a bundle of questions, and each step
 * deals a shuffled mix of matching and distractor sprites into position slots for the player to
 * drag into answerParent. InitContent starts WaitForGame, which hands off to the download service.
 * LoadFinish reads the question list and calls ChangeStep(0), and each step rebuilds the drag
 * items and plays the question voice. CheckAnswer judges only when exactly rightAnswerNum items
 * sit under answerParent, and it compares each item's type with the current question's type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class GroupingMainContral : GameBaseContral {

    public List<GameObject> positions;
    public List<GroupingQuestion> questionList;
    public GroupingQuestion nowAnswer;
    /// <summary>
    /// Number of matching sprites dealt per question, and the exact count of dropped items that
    /// CheckAnswer waits for.
    /// </summary>
    public int rightAnswerNum=3;
    /// <summary>
    /// ChangeStep overwrites this with a random value, so the 6 here only holds until the first
    /// step.
    /// </summary>
    public int totalAnswerNum=6;
    public GameObject groupingDragItemPrefab;
    public List<GameObject> dragItems;
    public List<GameObject> dragContainers;
    public GameObject answerParent;

    private void OnEnable() {
        InitContent();
        type = MiniGameMainContral.Type.Grouping;
        base.OnEnable();
    }

    public override void CheckAnswer() {
        bool isRight = false;
        int rightNum = 0;
        DragItemType[] containers = answerParent.GetComponentsInChildren<DragItemType>();
        // With fewer or more than rightAnswerNum items dropped, nothing is judged and no item
        // moves; for example, 2 of 3 placed returns here.
        if (containers.Length != rightAnswerNum) return;
        foreach (DragItemType item in containers) {
            // Items whose type differs from the question go back to their slots; for example, 2
            // matching plus 1 other gives rightNum 2, so Wrong runs.
            if (item.type == nowAnswer.type) {
                rightNum++;
            } else {
                item.ResetPosition();
            }
        }
        if (rightNum == rightAnswerNum) {
            isRight = true;
        }
        foreach (DragItemType item in containers) {
            if (item != null && item.type != nowAnswer.type) {
                item.ResetPosition();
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
        AudioClip wrongSoundClip = (AudioClip)Resources.Load("Sound/Tips/wrong/错误背景音-2");
        NGUITools.PlaySound(wrongSoundClip);
        base.Wrong();
        Debug.Log("Wrong");
    }

    public override void InitContent() {
        StartCoroutine("WaitForGame");
    }

    private IEnumerator WaitForGame() {
        // Polls once per frame until miniGame has been assigned, because the bundle URL is built
        // from it.
        while (miniGame == null) {
            yield return null;
        }
        // LoadFinish is referenced only by this string, so renaming that method breaks the link to
        // the load step.
        StartCoroutine(downloadService.loadMiniGame(miniGame, "LoadFinish"));
    }

    private void LoadFinish() {
        AssetBundle bundle = assetBundleManager.getAssetBundle(SZUtil.getIntellectGameUrl(miniGame));
        // If the bundle is absent, nothing is set up and no step starts.
        if (bundle != null) {
            GameObject asset = (GameObject)bundle.mainAsset;
            questionList = asset.GetComponent<GroupingPrefab>().questionList;
            totalStep = questionList.Count;
            ChangeStep(0);
        }
    }

    public override void ChangeStep(int i) {
        base.ChangeStep(i);
        if (i >= totalStep) return;
        // Indexes by nowStep, the base class field, rather than by i.
        nowAnswer = questionList[nowStep];
        InitContainers();
        // Unity's integer Random.Range excludes its upper bound, so 6 to 9 items are dealt; for
        // example, 8 means 3 matching and 5 distractors.
        totalAnswerNum = Random.Range(6, 10);
        audio.clip = null;
        AddDragItems();
        PlayVoice();
        StartTimeCount();
    }

    private void InitContainers() {
        foreach (GameObject go in dragContainers) {
            // NGUI's TweenAlpha.Begin with zero duration makes each container's tweened child
            // fully transparent at once.
            TweenAlpha.Begin(go.GetComponentInChildren<TweenAlpha>().gameObject, 0, 0);
        }
    }

    private void AddDragItems() {
        RemoveDragItems();
        string answerType = nowAnswer.type;
        List<GroupingSprite> answerList = new List<GroupingSprite>();
        foreach (GroupingGroup group in nowAnswer.groupList) {
            if (group.type.Equals(answerType)) {
                // Each group matching the answer type must hold at least rightAnswerNum sprites,
                // because the first three of its shuffled list are taken.
                List<GroupingSprite> shuffled = Util.randomList<GroupingSprite>(group.spriteList);
                for (int i = 0; i < rightAnswerNum; i++) {
                    answerList.Add(shuffled[i]);
                }
            }
        }
        // Distractors are added group by group in list order until the total reaches
        // totalAnswerNum, so later groups may add none.
        foreach (GroupingGroup group in nowAnswer.groupList) {
            if (!group.type.Equals(answerType)) {
                group.spriteList.ForEach( ( GroupingSprite sprite ) => {
                    if ( answerList.Count < totalAnswerNum ) {
                        answerList.Add( sprite );
                    }
                } );
            }
        }
        answerList = Util.randomList<GroupingSprite>(answerList);
        answerList = Util.randomList<GroupingSprite>(answerList);
        answerList = Util.randomList<GroupingSprite>(answerList);
        // Dealing stops early if there are too few sprites, and positions needs at least as many
        // entries as the items dealt.
        for (int i = 0; i < totalAnswerNum && i < answerList.Count; i++) {
            GameObject go = positions[i];
            GameObject dragItem = (GameObject)Instantiate(groupingDragItemPrefab);
            dragItem.transform.parent = go.transform;
            dragItem.transform.localPosition = Vector3.zero;
            dragItem.transform.localScale = Vector3.one;
            dragItem.GetComponentInChildren<UI2DSprite>().sprite2D = answerList[i].sprite;
            dragItem.GetComponentInChildren<UI2DSprite>().MakePixelPerfect();
            // This type is what CheckAnswer compares with nowAnswer.type.
            dragItem.GetComponent<DragItemType>().type = answerList[i].type;
            dragItem.GetComponent<DragItemType>().position = go;
            dragItems.Add(dragItem);
            
        }
    }

    private void RemoveDragItems() {
        if (dragItems != null && dragItems.Count > 0) {
            foreach (GameObject go in dragItems) {
                // DestroyImmediate removes old items at once, before new ones are parented into
                // the same slots.
                DestroyImmediate(go);
            }
        }
        dragItems = new List<GameObject>();
    }

    public void PlayVoice() {
            // Restarts the shared audio source with the current question's clip.
            audio.clip = nowAnswer.audioClip;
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
