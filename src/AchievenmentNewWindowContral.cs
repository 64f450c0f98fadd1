/*
 * Shows a popup listing achievements just earned. ShowList is called after newAchievementList is
 * assigned. It empties the mission manager's pending list, so the button badge drops to zero and
 * the book's popup check finds nothing pending. It then clears the grid and adds one item every
 * waitTime seconds, each playing its fade-in. Close shrinks the window, fades the background, and
 * destroys the object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AchievenmentNewWindowContral : MonoBehaviour {

    public List<Achievement> newAchievementList;
    public GameObject achievementItem;
    public UIGrid grid;
    public GameObject background;
    public GameObject window;
    /// <summary>
    /// Sets the delay after each item. At 0.5 s, the fourth item appears 1.5 s after the first.
    /// </summary>
    public float waitTime = 0.5f;

    void OnEnable()
    {
        TweenAlpha.Begin(background, 0.0f, 0f);
        TweenAlpha.Begin(background, 0.2f, 1);
    }

    void RemoveGrid()
    {
        foreach (Transform t in grid.GetChildList())
        {
            DestroyImmediate(t.gameObject);
        }
    }

    public void ShowList()
    {
        RemoveNewFlag();
        RemoveGrid();
        // Stops an earlier sequence so the items are not added twice.
        StopAllCoroutines();
        StartCoroutine("ShowListCoroutine");
    }

    void RemoveNewFlag()
    {
        MissionManager missionManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MISSION).GetComponent<MissionManager>();
        // Replaces the list with an empty one rather than null; the button and the book both treat
        // a count of 0 as nothing new.
        missionManager.newAchievementList = new List<MissionRewards>();
    }

    public void Close()
    {
        TweenScale tweenScale = TweenScale.Begin(window, 0.2f, Vector3.zero);
        if (background != null)
        {
            TweenAlpha.Begin(background, 0.2f, 0);
        }

        tweenScale.callWhenFinished = "DestroySelf";
        tweenScale.eventReceiver = gameObject;

    }

    void DestroySelf()
    {
        Destroy(gameObject);
    }

    IEnumerator ShowListCoroutine()
    {
        foreach (Achievement achievement in newAchievementList)
        {
            AddChild(achievement);
            yield return new WaitForSeconds(waitTime);
        }
    }

    private void AddChild(Achievement obj)
    {


        GameObject item = (GameObject)GameObject.Instantiate(achievementItem);
        item.transform.parent = grid.gameObject.transform;
        item.transform.localPosition = Vector3.zero;
        item.transform.localScale = Vector3.one;
        item.GetComponent<AchievementItemContral>().Achievement = obj;
        item.GetComponent<AchievementItemContral>().window = gameObject;
        item.GetComponent<AchievementItemContral>().PlayAnim();
        Util.AddDepth(item, Util.MaxDepth(gameObject));

        grid.Reposition();

    }

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
