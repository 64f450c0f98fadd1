/*
 * On start it either shows the day list at once or, when the PinyinStudied flag is 1, reports the
 * pinyin task first and shows the list from that reply. ShowList rebuilds the grid items from the
 * remote day list. OpenWindow keeps one dialog window and one update window open at a time.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// The pinyin day list that the main menu opens. When a day's games were just finished
/// (PinyinStudied is 1) the pinyin task is reported first, so the next day opens.
/// </summary>
public class PinyinDayListWindowContral : MonoBehaviour
{
    public RemoteDataManager remoteDataManager;
    public DataRequestAPIImp dataRequestAPIImp;
    public GameObject dayItemPrefab;
    public List<GameObject> itemList;
    public UIGrid grid;
    public GameObject dialogWindowPrefab;
    public GameObject dialogWindow;
    public GameObject updateWindowPrefab;
    public GameObject updateWindow;

    void Start()
    {
        object isStudy = GlobalParameterDict.getValue("PinyinStudied");
        // The stored value must be a boxed int; any other type makes the cast throw.
        if (isStudy != null && ((int)isStudy) == 1)
        {
            StartCoroutine(dataRequestAPIImp.updatePinyinStudyTask(gameObject, "UpdatePinyinStudyTask"));
            return;
        }
        ShowList();
    }

    void UpdatePinyinStudyTask(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        // Only on success is the task replaced and the flag cleared; after a failure the flag
        // stays, so the next Start reports again. The list is shown either way.
        if (message.Code.Equals("1"))
        {
            StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
            studentInfoManager.PinyinStudyTask = ret["info"] as PinyinStudyTask;
            GlobalParameterDict.setValue("PinyinStudied", null);
        }
        ShowList();
    }

    public void ShowList()
    {
        List<PinyinDay> dayList = remoteDataManager.QueryPinyinDayList(gameObject, "ShowList");
        if (dayList == null)
        {
            return;
        }
        // DestroyImmediate removes old items now rather than at frame end, so Reposition below
        // doesn't lay them out.
        foreach (GameObject obj in itemList)
        {
            DestroyImmediate(obj);
        }
        itemList = new List<GameObject>();
        foreach (PinyinDay day in dayList)
        {
            GameObject obj = (GameObject)Instantiate(dayItemPrefab);
            obj.transform.parent = grid.transform;
            // After reparenting, position and scale are reset so each item starts at the grid's
            // origin at unit size before Reposition places it.
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.GetComponent<pinyinDayItem>().Day = day;
            itemList.Add(obj);
        }
        grid.Reposition();
    }

    public void OpenDialogWindow()
    {
        dialogWindow = OpenWindow(dialogWindowPrefab, dialogWindow);
    }

    public void OpenUpdateWindow()
    {
        updateWindow = OpenWindow(updateWindowPrefab, updateWindow);
    }

    GameObject OpenWindow(GameObject prefab, GameObject old)
    {
        if (old != null)
        {
            Destroy(old);
        }
        GameObject window = (GameObject)Instantiate(prefab);
        window.transform.parent = transform;
        window.transform.localPosition = Vector3.zero;
        window.transform.localScale = Vector3.one;
        return window;
    }

    public void Close()
    {
        Destroy(gameObject);
    }
}
