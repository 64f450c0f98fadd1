/*
 * Runs one study page. It takes the current day's syllables from the global dictionary and builds
 * a grid of clickable items with a study state for each. When an item reports its load through the
 * ShowContent callback, that item becomes "studying" and the syllable's prefab is pulled from an
 * asset bundle into nowContent. Awake works out hasObject once; the step controller reads it to
 * skip empty pages. When the page sits in a dictionary window with no day list, it shows that
 * window's single syllable instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class PinyinMainBaseContrral : MonoBehaviour {

    public List<Pinyin> pinyinList;

    public UIGrid grid;

    public GameObject gridItemPrefab;

    public int nowIndex = -1;

    public AssetBundleManager assetBundleManager;

    public Pinyin nowPinyin;

    public pinyinPrefab nowContent;

    public List<PinyinClickItem.State> buttonStates;

    public PinyinType pinyinType = PinyinType.Acknowledge;

    /// <summary>
    /// Comma-separated texts that get no tone page. A syllable is excluded only on an exact match
    /// of Pinyin.Text, so "zh" is excluded and "zhi" is not.
    /// </summary>
    public string shengdiaoExcept = "b,p,m,f,d,t,n,l,g,k,h,j,q,x,z,c,s,r,zh,ch,sh,y,w";

    public List<string> shengdiaoExceptList;

    public string renduStrings = "zhi,chi,shi,ri,zi,ci,si,yi,wu,yu,ye,yue,yuan,yin,yun,ying";

    public List<string> renduList;

    public bool hasObject = true;

	public enum PinyinType{ Acknowledge, Shengdiao, SpellPinyin, Write }

    void InitShengdiaoExceptList()
    {
        shengdiaoExceptList = new List<string>();
        string[] strs = shengdiaoExcept.Split(',');
        Debug.Log(strs.Length);
        foreach (string s in strs)
        {
            shengdiaoExceptList.Add(s);
        }
    }

    void InitRenduList()
    {
        renduList = new List<string>();
        string[] strs = renduStrings.Split(',');
        foreach (string s in strs)
        {
            renduList.Add(s);
        }
    }

    /// <summary>
    /// Replaces pinyinList only when a day is stored globally. Otherwise the list already on the
    /// component is kept.
    /// </summary>
    void InitList()
    {
        object nowDay = GlobalParameterDict.getValue(GlobalStaticParameter.GLOBAL_NOWPINYINDAY);
        if (nowDay != null)
        {
            PinyinDay pinyinDay = nowDay as PinyinDay;
            pinyinList = pinyinDay.PinyinList;
        }
    }

    public virtual void OnEnable()
    {
        // The list must be loaded before the grid and the dictionary fallback read it.
        InitList();
        InitGrid();
        InitInDict();
    }

    /// <summary>
    /// Sets hasObject, which the step controller uses to skip this page. For any type but
    /// Shengdiao it is true when the day has syllables. For Shengdiao it is true only if at least
    /// one syllable is not on the exclusion list.
    /// </summary>
    void CheckHasObj()
    {
        int i = 0;
        InitList();
        if (pinyinType != PinyinType.Shengdiao)
        {
            i = pinyinList.Count;
        }
        if (pinyinType == PinyinType.Shengdiao)
        {
            InitShengdiaoExceptList();
            foreach (Pinyin p in pinyinList)
            {
                bool isExcepted = false;
                foreach (string s in shengdiaoExceptList)
                {
                    if (p.Text.Equals(s))
                    {
                        isExcepted = true;
                        break;
                    }
                }
                if (!isExcepted)
                {
                    i++;
                }
            }
        }
        if (i == 0)
        {
            hasObject = false;
        }
        else
        {
            hasObject = true;
        }
    }

    public virtual void OnDestroy()
    {
        // Clears the shared day, so InitList on a page enabled later keeps its own list.
        GlobalParameterDict.setValue(GlobalStaticParameter.GLOBAL_NOWPINYINDAY, null);
    }

    /// <summary>
    /// Applies only inside a dictionary content window and only when no syllables were loaded.
    /// ShowContent(null) loads the content without changing any grid item's state.
    /// </summary>
    public virtual void InitInDict()
    {
        if (GetComponentInParent<PinyinDictContentWindowContral>() != null && pinyinList.Count < 1)
        {
            pinyinList = new List<Pinyin>();
            pinyinList.Add(GetComponentInParent<PinyinDictContentWindowContral>().content);
            nowPinyin = pinyinList[0];
            ShowContent(null);
        }
    }

    public virtual void RemoveGrid()
    {
        if (grid != null)
        {
            foreach (Transform child in grid.GetChildList())
            {
                // DestroyImmediate removes the children at once, so the following AddChild and
                // Reposition calls do not still see the old items. Destroy would leave them until
                // the end of the frame.
                DestroyImmediate(child.gameObject);
            }
        }
    }

    /// <summary>
    /// In Shengdiao mode an excluded syllable gets no grid item. This is why the grid can hold
    /// fewer children than pinyinList has entries.
    /// </summary>
    void AddChild(Pinyin data)
    {
        if (pinyinType == PinyinType.Shengdiao)
        {
            InitShengdiaoExceptList();
            InitRenduList();
            foreach (string s in shengdiaoExceptList)
            {
                if (data.Text.Equals(s))
                {
                    return;
                }
            }
        }
        GameObject go = Instantiate(gridItemPrefab) as GameObject;
        go.transform.parent = grid.gameObject.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.GetComponent<PinyinClickItem>().Data = data;
        // The item is given this object and the method name ShowContent as its load-finished
        // callback.
        go.GetComponent<PinyinClickItem>().loadFinishTarget = gameObject;
        go.GetComponent<PinyinClickItem>().loadFinishFunction = "ShowContent";
        // Lifts the item's depth above the deepest widget on this page so it draws on top.
        Util.AddDepth(go, Util.MaxDepth(gameObject));
        grid.Reposition();
    }

    public virtual void InitGrid()
    {
        RemoveGrid();
        if (grid == null)
        {
            return;
        }
        foreach (Pinyin p in pinyinList)
        {
            AddChild(p);
        }

        // States survive a re-enable when the count still matches. They are sized by pinyinList,
        // not by grid children, and RefreshButtonsState indexes them by child position.
        if (buttonStates == null || buttonStates.Count != pinyinList.Count)
        {
            buttonStates = new List<PinyinClickItem.State>();
            for (int i = 0; i < pinyinList.Count; i++)
            {
                buttonStates.Add(PinyinClickItem.State.unStudy);
            }
        }
        grid.Reposition();
    }

    int GetClickItemIndex(GameObject go)
    {
        if (grid == null)
        {
            return -1;
        }
        int i = 0;
        foreach (Transform child in grid.GetChildList())
        {
            // Matches items by syllable text, so with duplicate texts the first one is found. The
            // index counts grid children, which can be fewer than pinyinList entries.
            if (child.GetComponent<PinyinClickItem>().Data.Text.Equals(go.GetComponent<PinyinClickItem>().Data.Text))
            {
                return i;
            }
            i++;
        }
        return -1;
    }

    /// <summary>
    /// Sets the chosen index to studying and demotes any other studying entry to learned. Example:
    /// [studying, unStudy, unStudy] with index 2 becomes [learned, unStudy, studying]. An index of
    /// -1, meaning not found, changes nothing.
    /// </summary>
    void SetButtonStudying(int index)
    {
        if (index == -1)
        {
            return;
        }
        for (int i = 0; i < buttonStates.Count; i++)
        {
            if (i == index)
            {
                buttonStates[i] = PinyinClickItem.State.studying;
            }
            else if (i != index && buttonStates[i] == PinyinClickItem.State.studying)
            {
                buttonStates[i] = PinyinClickItem.State.learned;
            }
        }
        nowIndex = index;
        // Reads the syllable from the grid child, which uses the same index space as
        // GetClickItemIndex.
        nowPinyin = grid.GetChildList()[index].GetComponent<PinyinClickItem>().Data;
        RefreshButtonsState();
    }

    /// <summary>
    /// With an item, first updates the states. It then looks up the AssetBundleManager globally if
    /// none is assigned, and takes the pinyinPrefab from the main asset of nowPinyin's bundle.
    /// nowPinyin must already be set, either here or by InitInDict.
    /// </summary>
    public virtual void ShowContent(GameObject go)
    {
        if (go != null)
        {
            int index = GetClickItemIndex(go);
            SetButtonStudying(index);
        }
        if (assetBundleManager == null)
        {
            assetBundleManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_ASSETBUNDLE).GetComponent<AssetBundleManager>();
        }
        Debug.Log(assetBundleManager.getAssetBundle(SZUtil.getPinyinUrl(nowPinyin)));
        GameObject content = (GameObject)assetBundleManager.getAssetBundle(SZUtil.getPinyinUrl(nowPinyin)).mainAsset;
        nowContent = content.GetComponent<pinyinPrefab>();
    }

    public virtual void Next()
    {

    }

    public virtual void RefreshButtonsState()
    {
        if (grid != null)
        {
            int i = 0;
            foreach (Transform child in grid.GetChildList())
            {
                child.GetComponent<PinyinClickItem>().StudyState = buttonStates[i];
                i++;
            }
        }
    }

    // Use this for initialization
    public virtual void Start()
    {
        InitShengdiaoExceptList();
        InitRenduList();
    }

    public virtual void Awake()
    {
        InitShengdiaoExceptList();
        InitRenduList();
        CheckHasObj();
    }

    // Update is called once per frame
	void Update () {
	
	}
}
