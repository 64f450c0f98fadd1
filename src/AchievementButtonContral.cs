/*
 * Drives the achievement button. On enable it hides itself and waits for the student-info object
 * to be registered and for its login flag to become true. It then plays a grow-up animation whose
 * finish callback sets isShow. While isShow is true, Update polls the mission manager every frame
 * and shows a count badge and an animated gift when new achievements exist. Pressing the button
 * creates an achievement window under the main camera, replacing any earlier one.
 */
using UnityEngine;
using System.Collections;

public class AchievementButtonContral : MonoBehaviour {

    /// <summary>
    /// Set only by HasShow after the grow animation finishes. While it is false, Update skips
    /// CheckNewAchievements, so the badge keeps its last state.
    /// </summary>
    public bool isShow = false;
    public GameObject book;
    public MissionManager missionManager;
    public GameObject newFlags;
    public GameObject giftSprite;
    public GameObject achievementWindowPrefab;
    public GameObject achievementWindow;
    public StudentInfoManager studentInfoManager;

    void OnEnable()
    {
        // Clears the badge before the button is hidden and shown again.
        SetNewFlag(0);

        transform.localScale = Vector3.zero;
        isShow = false;
        // Stops a Show coroutine left from an earlier enable, so only one waits and plays the
        // animation.
        StopAllCoroutines();
        StartCoroutine("Show");

    }

    IEnumerator Show()
    {
        yield return new WaitForSeconds(0.5f);

        GameObject go = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO);
        // Polls each frame until the student-info object is registered in GlobalParameterDict.
        while (go == null)
        {
            yield return null;
            go = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO);
        }
        studentInfoManager = go.GetComponent<StudentInfoManager>();
         // The button stays at zero scale until IsLoginWithOutLogin turns true.
         while(!studentInfoManager.IsLoginWithOutLogin)
        {
            yield return null;
        }

        GetComponent<GrowUpAnimation>().finishCallTarget = gameObject;
        // HasShow is invoked by name on this object when the animation ends.
        GetComponent<GrowUpAnimation>().finishCallMethod = "HasShow";
        GetComponent<GrowUpAnimation>().PlayAnim();
    }

	void HasShow()
    {
        isShow = true;
    }
	

    void CheckNewAchievements()
    {
        // If the login flag drops, the button collapses to zero scale but isShow stays true. The
        // next branch then restarts Show once the flag returns.
        if (!studentInfoManager.IsLoginWithOutLogin)
        {
            transform.localScale = Vector3.zero;
        }
        else if(isShow && transform.localScale == Vector3.zero)
        {
            // Clears isShow so Update stops polling while Show runs again.
            isShow = false;
            StartCoroutine("Show");
        }
        if (missionManager == null)
        {
            missionManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_MISSION).GetComponent<MissionManager>();
        }
        // The badge count is the size of newAchievementList; for example, 3 entries show "3" and
        // enable the gift's scale tween.
        if (missionManager.newAchievementList != null)
        {
            SetNewFlag(missionManager.newAchievementList.Count);
        }
        else
        {
            SetNewFlag(0);
        }
    }

    void SetNewFlag(int count)
    {
        if (count == 0)
        {
            newFlags.SetActive(false);
            giftSprite.GetComponent<TweenScale>().enabled = false;
            // Resets the gift's rotation so it rests upright once its tween is turned off.
            giftSprite.transform.localRotation = Quaternion.identity;
        }
        else
        {
            newFlags.SetActive(true);
            newFlags.GetComponentInChildren<UILabel>().text = count.ToString();
            giftSprite.GetComponent<TweenScale>().enabled = true;
        }
    }

    public void ShowAchievementWindow()
    {
        if (achievementWindow != null)
        {
            // DestroyImmediate removes the previous window at once, before the new one is created.
            DestroyImmediate(achievementWindow);
            achievementWindow = null;
        }
        GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        achievementWindow = (GameObject)GameObject.Instantiate(achievementWindowPrefab);
        achievementWindow.transform.parent = mainCamera.transform;
        achievementWindow.transform.localPosition = Vector3.zero;
        achievementWindow.transform.localScale = Vector3.one;
        achievementWindow.GetComponent<AchievementWindowContral>().book = book;

        // Lifts the window's depth above the deepest widget under this button.
        Util.AddDepth(achievementWindow,Util.MaxDepth(gameObject));
    }

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () 
    {
        if (isShow)
        {
            CheckNewAchievements();
        }
	}
}
