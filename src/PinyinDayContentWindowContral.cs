/*
 * Setting PinyinDay fills the label from the day's pinyins. Study then fetches the resource list,
 * downloads it, stores the day globally and loads the pinyin scene, each step starting from the
 * previous step's callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
/// <summary>
/// A pinyin day: shows its pinyins; Study downloads the day's resources and opens the pinyin
/// scene with the day in GLOBAL_NOWPINYINDAY.
/// </summary>
public class PinyinDayContentWindowContral : MonoBehaviour
{
    public RemoteDataManager remoteDataManager;
    public DataRequestAPIImp dataRequestAPIImp;
    public DownloadService downloadService;
    public UILabel pinyinLabel;
    private PinyinDay pinyinDay;

    public PinyinDay PinyinDay
    {
        get { return pinyinDay; }
        set
        {
            pinyinDay = value;
            ShowPinyins();
        }
    }

    public void ShowPinyins()
    {
        // Passes its own name as the callback; on a null result it returns without touching
        // PinyinList or the label.
        List<Pinyin> pinyinList = remoteDataManager.QueryPinyinList(pinyinDay.PyIds, gameObject, "ShowPinyins");
        if (pinyinList == null)
        {
            return;
        }
        // Study checks this list, and the pinyin games read it from the stored day.
        pinyinDay.PinyinList = pinyinList;
        List<string> texts = new List<string>();
        foreach (Pinyin pinyin in pinyinList)
        {
            texts.Add(pinyin.Text);
        }
        // E.g. pinyins a and o show as "a o".
        pinyinLabel.text = string.Join(" ", texts.ToArray());
    }

    public void Study()
    {
        if (pinyinDay.PinyinList == null)
        {
            return;
        }
        StartCoroutine(dataRequestAPIImp.getPinyinResourceList(pinyinDay.Id, pinyinDay.PinyinList, gameObject, "ResourceListCallBack"));
    }

    void ResourceListCallBack(Hashtable ret)
    {
        ServerMessage message = ret["message"] as ServerMessage;
        // Any code but "1" stops here with no message.
        if (!message.Code.Equals("1"))
        {
            return;
        }
        StartCoroutine(downloadService.downloadPinyinResource(ret["info"] as List<DownloadUrl>, "Downloaded"));
    }

    void Downloaded()
    {
        // Stored before the scene loads, so PinyinGameBaseContrral.OnEnable finds it.
        GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_NOWPINYINDAY, pinyinDay);
        ScenesManager scenesManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_SCENES).GetComponent<ScenesManager>();
        StartCoroutine(scenesManager.loadSceneAsync(GlobalStaticParameter.SCENE_PINYIN));
    }

    public void Close()
    {
        Destroy(gameObject);
    }
}
