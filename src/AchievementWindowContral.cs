/*
 * Runs the paged achievement book. On enable it resets to page 1 and loads that page. On the first
 * load, when the student is logged in, it fetches the student's earned achievement records through
 * dataRequestAPIImp and continues in getStudentAchievementCallBack. It then asks remoteDataManager
 * for page nowPage, 8 items per page, filtered by the earned ids. Each loaded page rebuilds the
 * grid and then shows the popup of newly earned achievements. Update shows or hides the previous
 * and next buttons from nowPage and totalPage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class AchievementWindowContral : MonoBehaviour {

    public MissionManager missionManager;
    public GameObject window;
    public GameObject background;
    public GameObject book;
    /// <summary>
    /// Page numbers start at 1; Next and Pre keep nowPage within 1..totalPage.
    /// </summary>
    public int nowPage;
    public int totalPage;
    public UIGrid grid;
    public GameObject achievementItem;
    public GameObject newAchievementWindowPrefab;
    public List<StudentAchievement> studentAchievements;
    /// <summary>
    /// Set once the student's achievement list arrives, so ShowPage does not request it again.
    /// </summary>
    public bool isLoadStudentAchievements = false;

    public RemoteDataManager remoteDataManager;
    public DataRequestAPIImp dataRequestAPIImp;
    public AchievementWithPage achievementWithPage;
    /// <summary>
    /// The setter copies Page and Total from each result, so the page counters follow what was
    /// returned.
    /// </summary>
    private AchievementWithPage AchievementWithPage
    {
        get
        {
            return achievementWithPage;
        }
        set
        {
            achievementWithPage = value;
            nowPage = achievementWithPage.Page;
            totalPage = achievementWithPage.Total;
        }
    }

    public GameObject preButton;
    public GameObject nextButton;

    void OnEnable()
    {
        nowPage = 1;
        ShowPage();
        // Shrinks the window to zero so Show can scale it back up to full size.
        window.transform.localScale = Vector3.zero;
        Show();
    }

    /// <summary>
    /// Waits until book is assigned, then plays the book's position tween forward and runs Show
    /// when it ends.
    /// </summary>
    IEnumerator Check()
    {
        while (book == null)
        {
            yield return null;
        }

        book.GetComponent<TweenPosition>().eventReceiver = gameObject;
        book.GetComponent<TweenPosition>().callWhenFinished = "Show";
        book.GetComponent<TweenPosition>().PlayForward();
    }

    void Show()
    {
        ShowNew();

        if (window != null)
        {
            window.transform.localScale = Vector3.zero;
            TweenScale.Begin(window, 0.2f, Vector3.one);
        }

        if (background != null)
        {
            TweenAlpha.Begin(background, 0.0f, 0f);
            TweenAlpha.Begin(background, 0.2f, 1);
        }

    }

    void ShowNew()
    {
        if (missionManager == null)
        {
            missionManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MISSION).GetComponent<MissionManager>();
        }
        // Skips when there are no new achievements. The popup empties this list in RemoveNewFlag,
        // so each batch is shown once.
        if (missionManager.newAchievementList != null && missionManager.newAchievementList.Count > 0)
        {
            List<string> ids = new List<string>();
            foreach (MissionRewards item in missionManager.newAchievementList)
            {
                ids.Add(item.RefId);
            }

            string[] idsArray = null;
            if (ids.Count > 0)
            {
                idsArray = ids.ToArray();
            }

            // A null result leaves nothing to show here. ShowNew is passed by name along with this
            // object.
            List<Achievement> newAchievementList = remoteDataManager.QueryAchievementWithIds(idsArray, gameObject, "ShowNew");
            
            if(newAchievementList != null)
            {
                ShowNewWindow(newAchievementList);
            }

        }

    }

    void ShowNewWindow(List<Achievement> list)
    {
        GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        GameObject newObj = (GameObject)GameObject.Instantiate(newAchievementWindowPrefab);
        newObj.transform.parent = mainCamera.transform;
        newObj.transform.localPosition = Vector3.zero;
        newObj.transform.localScale = Vector3.one;
        newObj.GetComponent<AchievenmentNewWindowContral>().newAchievementList = list;
        newObj.GetComponent<AchievenmentNewWindowContral>().ShowList();


        // The popup's depth is based on the widgets under nextButton.
        Util.AddDepth(newObj, Util.MaxDepth(nextButton));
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

    void ShowBook()
    {
        book.GetComponent<TweenPosition>().eventReceiver = gameObject;
        book.GetComponent<TweenPosition>().callWhenFinished = "DestroySelf";
        book.GetComponent<TweenPosition>().PlayReverse();
    }

    void DestroySelf()
    {
        Destroy(gameObject);
    }

    public void Next()
    {
        nowPage++;
        // Stepping past the last page restores nowPage and returns without reloading. For example,
        // on page 3 of 3, nowPage goes to 4 and back to 3.
        if (nowPage > totalPage)
        {
            nowPage = totalPage;
            return;
        }
        ShowPage();
    }

    public void Pre()
    {
        nowPage--;
        // Stepping below page 1 restores nowPage to 1 and skips the reload.
        if (nowPage < 1)
        {
            nowPage = 1;
            return;
        }
        ShowPage();
    }

    public void ShowPage()
    {
        // Earned achievements are fetched only on a first load while logged in. Otherwise the page
        // query runs with whatever ids are already held, which is none before the first fetch.
        if (studentAchievements == null && !isLoadStudentAchievements)
        {
            StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
            if (studentInfoManager.IsLoginWithOutLogin)
            {
                // The reply arrives in getStudentAchievementCallBack on this object.
                StartCoroutine(dataRequestAPIImp.getStudentAchievement(gameObject, "getStudentAchievementCallBack"));
            }
            else
            {
                GetAchievments();
            }
        }
        else
        {
            GetAchievments();
        }
    }

    void getStudentAchievementCallBack(Hashtable ret)
    {
        ServerMessage msg = ret["message"] as ServerMessage;
        // Any code other than "1" ends here and leaves isLoadStudentAchievements false, so the
        // next ShowPage asks again.
        if (msg.Code.Equals("1"))
        {
        }
        else
        {
            return;
        }
        // The cast uses "as", so an info value that is not a list leaves studentAchievements null.
        studentAchievements = ret["info"] as List<StudentAchievement>;
        isLoadStudentAchievements = true;
        GetAchievments();
    }

    void GetAchievments()
    {

        List<string> tempIds = new List<string>();
        if (studentAchievements != null)
        {
            foreach (StudentAchievement ach in studentAchievements)
            {
                tempIds.Add(ach.Aid);
            }
        }

        // With no earned ids, the query receives null instead of an empty array.
        string[] idsArray = null;
        if (tempIds.Count > 0)
        {
            idsArray = tempIds.ToArray();
        }

        // The page size is fixed at 8.
        AchievementWithPage tempAchievementWithPage = remoteDataManager.QueryAchievementWithPage(idsArray, nowPage, 8, gameObject, "GetAchievments");
        if (tempAchievementWithPage != null)
        {
            AchievementWithPage = tempAchievementWithPage;
            ShowContent();
            // The remote data manager calls back only the later of two queries, so the popup's
            // query may have been dropped; the achievements are local now.
            ShowNew();
        }
    }

    void ShowContent()
    {
        // Stops a ShowList still running for the previous page before starting over.
        StopAllCoroutines();
        StartCoroutine("ShowList");
    }



    void RemoveGrid()
    {
        foreach (Transform t in grid.GetChildList())
        {
            // DestroyImmediate makes old items leave the grid before the new ones are added and
            // repositioned.
            DestroyImmediate(t.gameObject);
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

        // Each item goes above the deepest widget under nextButton.
        Util.AddDepth(item, Util.MaxDepth(nextButton));

        grid.Reposition();

    }

    IEnumerator ShowList()
    {
        RemoveGrid();
		foreach (Achievement obj in achievementWithPage.List)
		{
			AddChild(obj);
		
		}
        // Waits one frame and then repositions again, after the new items have settled.
        yield return null;
		grid.Reposition();
            
    }



    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns both buttons on unless the current page is both first and last; the checks below
        // then hide the right one. For example, page 1 of 1 hides both, and page 2 of 3 shows
        // both.
        if (nowPage > 1 || nowPage != totalPage)
        {
            preButton.SetActive(true);
            nextButton.SetActive(true);
        }

        if (nowPage <= 1)
        {
            preButton.SetActive(false);
        }

        if (nowPage == totalPage)
        {
            nextButton.SetActive(false);
        }
	}
}
