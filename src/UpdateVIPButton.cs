using UnityEngine;
using System.Collections;

public class UpdateVIPButton : MonoBehaviour {
    /// <summary>
    /// 升级vip的预制件路径
    /// </summary>
    public GameObject vipInfoWindowPrefab;

    /// <summary>
    /// 最小深度
    /// </summary>
    public int minDepth;

    /// <summary>
    /// 会员权限描述按钮
    /// </summary>
    public GameObject showButton;

    public StudentInfoManager studentInfoManager;

    public bool isChecking = false;

    public void ShowVipInfoWindow()
    {
        // Does nothing unless the student is logged in.
        StudentInfoManager studentInfoManager = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO).GetComponent<StudentInfoManager>();
        if(!studentInfoManager.IsLogin)
            return;
        GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        GameObject go = (GameObject)Instantiate(vipInfoWindowPrefab);
        go.transform.parent = mainCamera.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        Util.AddDepth(go, minDepth);
    }
	// Use this for initialization
	void Start () {
	
	}

    void Awake()
    {
    }

    void OnEnable()
    {
        // A wait stopped by a disable starts again.
        isChecking = false;
        CheckIsVip ();
    }

    void CheckIsVip()
    {
        if (isChecking)
            return;
        
        // Restarted by name so only one wait loop runs at a time.
        StopCoroutine("CheckCoroutine");
        StartCoroutine("CheckCoroutine");
    }

    /// <summary>
    /// Polls once per frame until the student-info object is registered. isChecking stops Update
    /// from starting it again meanwhile.
    /// </summary>
    IEnumerator CheckCoroutine()
    {
        isChecking = true;
        GameObject go = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO);
        while(go == null)
        {
            go = GlobalParameterDict.getGameObjectValue(GlobalStaticParameter.GLOBAL_GAMEOBJECT_STUDENTINFO);
            yield return null;
        }
        studentInfoManager = go.GetComponent<StudentInfoManager>();
        isChecking = false;
    }
	
	// Update is called once per frame
	void Update () {
        // The button stays visible until the manager is found. It is hidden only for a VIP.
        if(studentInfoManager == null)
        {
            CheckIsVip();
        }

        if(studentInfoManager != null && studentInfoManager.IsVIPWithOutLog)
        {
            showButton.SetActive(false);
        }
        else
        {
            showButton.SetActive(true);
        }
	}
}
