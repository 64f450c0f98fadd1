/*
 * On enable it builds the question list from the day stored in GLOBAL_NOWPINYINDAY and starts
 * loading that day's bundle; LoadFinish then sets nowContent. Subclasses call ShowQuestion, which
 * picks the resource for the current answer, and Answer, which counts the result and advances only
 * when it is right. Past the last question, Finish loads the main scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// Base of the pinyin games: loads the day bundle, asks the day's pinyins in order and checks the
/// answers. A right answer moves to the next question; after the last one the main scene opens
/// the pinyin days again.
/// </summary>
public class PinyinGameBaseContrral : MonoBehaviour
{
    public List<string> questionList;
    public List<string> answerList;
    public string nowRightAnswer;
    public pinyinDayPrefab nowContent;
    public PinyinResource nowResource;
    public int nowIndex;
    public int rightCount;
    public int wrongCount;
    public DownloadService downloadService;
    public AssetBundleManager assetBundleManager;
    private PinyinDay pinyinDay;

    public virtual void OnEnable()
    {
        pinyinDay = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWPINYINDAY) as PinyinDay;
        questionList = new List<string>();
        foreach (Pinyin pinyin in pinyinDay.PinyinList)
        {
            questionList.Add(pinyin.Text);
        }
        // A separate copy in the same order, so changes to it leave questionList as it is.
        answerList = new List<string>(questionList);
        // Stays null until LoadFinish, so ShowQuestion must not run earlier.
        nowContent = null;
        StartCoroutine(downloadService.loadPinyinDay(pinyinDay, "LoadFinish"));
    }

    void LoadFinish()
    {
        if (assetBundleManager == null)
        {
            assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
        }
        GameObject content = (GameObject)assetBundleManager.getAssetBundle(SZUtil.getPinyinDayUrl(pinyinDay)).mainAsset;
        nowContent = content.GetComponent<pinyinDayPrefab>();
    }

    public virtual void ShowQuestion(int index)
    {
        nowIndex = index;
        // nowIndex is set even when this ends the game; with three pinyins, index 3 calls Finish.
        if (index >= questionList.Count)
        {
            Finish();
            return;
        }
        nowRightAnswer = questionList[index];
        nowResource = nowContent.GetPinyinResource(nowRightAnswer);
    }

    public virtual void Answer(string text)
    {
        // Matching is exact and case-sensitive, e.g. "A" does not match "a".
        if (text.Equals(nowRightAnswer))
        {
            rightCount++;
            ShowQuestion(nowIndex + 1);
        }
        else
        {
            wrongCount++;
        }
    }

    void Finish()
    {
        ScenesManager scenesManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>();
        scenesManager.executeMethodAfterLoad = "ShowPinyin";
        StartCoroutine(scenesManager.loadSceneAsync(GlobalStaticParameter.SCENE_MAIN));
    }
}
