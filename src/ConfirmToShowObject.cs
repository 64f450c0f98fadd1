/*
 * Puts a confirmation dialog in front of some content. On enable, when defaultShow is set, it
 * opens a question or press-to-confirm dialog under the main camera, wired to call back Close or
 * Confirm on this object. Confirm creates the real content prefab and hands it to targetObject's
 * method, so the caller finishes setting it up.
 */
using UnityEngine;

public class ConfirmToShowObject : MonoBehaviour {
    public GameObject pressToConfirmPrefab;
    public GameObject answerToConfirmPrefab;
    public GameObject confirmToShowPrefab;

    GameObject mainCamera;

    public int minDepth;

    public GameObject targetObject;
    public string method;
    
    public bool defaultShow = true;

	// Use this for initialization
	void Start () {
	}
	
	void OnEnable()
    {
        if(defaultShow)
            Show();
    }

    void Show()
    {
        string type = Util.getSystemType();
        GameObject go = null;
        // System types 3 and 4 get the arithmetic question and 1 and 2 the press dialog; any other
        // type creates no dialog.
        if (type.Equals("3") || type.Equals("4"))
        {
            go = ShowPrefab(answerToConfirmPrefab);
            go.GetComponent<AnswerQuestionToConfirm>().target = this.gameObject;
            go.GetComponent<AnswerQuestionToConfirm>().callCancel = "Close";
            go.GetComponent<AnswerQuestionToConfirm>().callConfirm = "Confirm";
        }
        else if (type.Equals("1") || type.Equals("2"))
        {
            go = ShowPrefab(pressToConfirmPrefab);
            go.GetComponent<PressToConfirm>().target = this.gameObject;
            go.GetComponent<PressToConfirm>().callCancel = "Close";
            go.GetComponent<PressToConfirm>().callConfirm = "Confirm";
        }

        Util.AddDepth(go, minDepth);
    }

    void Close()
    {
        Destroy(this.gameObject);
    }

    public void Confirm()
    {
        GameObject go =  ShowPrefab(confirmToShowPrefab);
        if (targetObject != null)
        {
            targetObject.SendMessage(method, go, SendMessageOptions.DontRequireReceiver);
        }
        // With defaultShow off the object stays alive, so Confirm can run again.
        if(defaultShow)
            Close();
    }

    GameObject ShowPrefab(GameObject go)
    {
        if (mainCamera == null)
        {
            // The camera is looked up once and kept for later prefabs.
            mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        }
        GameObject obj = (GameObject)Instantiate(go);
        obj.transform.parent = mainCamera.transform;
        obj.transform.localScale = Vector3.one;
        obj.transform.localPosition = Vector3.zero;
        Util.AddDepth(obj,minDepth);
        return obj;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
