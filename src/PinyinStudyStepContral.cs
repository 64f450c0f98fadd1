/*
 * Moves through study pages and then game pages, keeping one page active at a time. OnEnable hides
 * the study pages and opens page 0. Next and Pre move along, and pages whose hasObject is false
 * are skipped in the direction of travel. Past the last study page the games start, unless the
 * controller sits in a dictionary window. Pre from the first page loads the main scene instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class PinyinStudyStepContral : MonoBehaviour {

    public List<PinyinMainBaseContrral> stepList;

    public List<PinyinGameBaseContrral> gameStepList;

    public int minDepth = 0;

    public int nowIndex = -1;

    public int nowGameIndex = -1;

    /// <summary>
    /// Direction of the last Next or Pre, which CheckHasObject uses to skip empty pages.
    /// NextStudyStep leaves it unchanged.
    /// </summary>
    private bool toNext = true;

	// Use this for initialization
	void Start () {
	
	}

    void OnEnable()
    {
        foreach (PinyinMainBaseContrral step in stepList)
        {
            step.gameObject.SetActive(false);
        }
        ChangeStep(0);
    }

    void ChangeStep(int i)
    {
        if (i >= stepList.Count)
        {
            // Inside the dictionary window the study pages loop back to the first one, when any
            // page has an object, and the games never start.
            if (GetComponentInParent<PinyinDictWindowContral>() != null)
            {
                if (stepList.Exists(step => step.hasObject))
                {
                    ChangeStep(0);
                }
                return;
            }
            else
            {
                // Outside the dictionary window, hides the study pages and opens game nowGameIndex
                // + 1, which is game 0 on the first pass.
                for (int j = 0; j < stepList.Count; j++)
                {
                    stepList[j].gameObject.SetActive(false);
                }
                ChangeGameStep(nowGameIndex + 1);
                return;
            }
        }
        nowIndex = i;
        CheckHasObject();
        for (int j = 0; j < stepList.Count; j++)
        {
            if (j == nowIndex)
            {
                stepList[j].gameObject.SetActive(true);
                // Raises the page's depth so it draws at or above minDepth.
                if (Util.MinDepth(stepList[j].gameObject) < minDepth)
                {
                    Util.AddDepth(stepList[j].gameObject, minDepth);
                }
            }
            else
            {
                stepList[j].gameObject.SetActive(false);
            }
        }
        for (int j = 0; j < gameStepList.Count; j++)
        {
            gameStepList[j].gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Runs before the pages are activated. When a skip lands on a page in range, the outer
    /// ChangeStep loop then reads the updated nowIndex and shows that same page.
    /// </summary>
    void CheckHasObject()
    {
        if (stepList[nowIndex].GetComponent<PinyinMainBaseContrral>() != null && !stepList[nowIndex].GetComponent<PinyinMainBaseContrral>().hasObject)
        {
            if (toNext)
            {
                // Skips in the direction of travel. Going backward onto an empty first page leaves,
                // as Pre does from the first page.
                ChangeStep(nowIndex + 1);
            }
            else if (nowIndex > 0)
            {
                ChangeStep(nowIndex - 1);
            }
            else
            {
                Pre();
            }
        }
        else
        {
            return;
        }

    }

    /// <summary>
    /// An index past the last game does nothing, so the last game stays open. A negative index, as
    /// from Pre on game 0, sets nowGameIndex to -1 and reopens the current study page.
    /// </summary>
    void ChangeGameStep(int i)
    {
        if (i >= gameStepList.Count)
        {
            return;
        }
        nowGameIndex = i;
        if (i < 0)
        {
            ChangeStep(nowIndex);
            return;
        }
        for (int j = 0; j < gameStepList.Count; j++)
        {
            if (j == nowGameIndex)
            {
                gameStepList[j].gameObject.SetActive(true);
            }
            else
            {
                gameStepList[j].gameObject.SetActive(false);
            }
        }
        for (int j = 0; j < stepList.Count; j++)
        {
            stepList[j].gameObject.SetActive(false);
        }
    }

    public void Next()
    {
        toNext = true;
        ChangeStep(nowIndex + 1);
    }

    public void NextStudyStep()
    {
        // Advances without setting toNext, so skipping keeps the last direction.
        ChangeStep(nowIndex + 1);
    }

    public void Pre()
    {
        toNext = false;
        // From the first page, loads the main scene and asks it to run ShowPinyin once loaded.
        if (nowIndex == 0)
        {
            ScenesManager sceneManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>();
            sceneManager.executeMethodAfterLoad = "ShowPinyin";
            StartCoroutine(sceneManager.loadSceneAsync(GlobalStaticParameter.SCENE_MAIN));

        }
        else
        {
            if (nowGameIndex == -1)
            {
                ChangeStep(nowIndex - 1);
            }
            else
            {
                ChangeGameStep(nowGameIndex - 1);
            }
        }

    }
	// Update is called once per frame
	void Update () {
	
	}
}
