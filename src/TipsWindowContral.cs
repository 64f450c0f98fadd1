using UnityEngine;

public class TipsWindowContral : MonoBehaviour {

    /// <summary>
    /// 标题
    /// </summary>
    public UILabel title;

    /// <summary>
    /// 内容
    /// </summary>
    public UILabel content;

    /// <summary>
    /// 窗口
    /// </summary>
    public GameObject window;

    public bool isPlaying = false;

    void OnEnable()
    {
        // Starts from zero scale so the grow-up animation opens the window from nothing each time
        // it is enabled.
        window.transform.localScale = Vector3.zero;
        window.GetComponent<GrowUpAnimation>().PlayAnim();
    }
    public void Close()
    {
        // Ignores repeat presses while the closing animation runs. The flag is never reset because
        // the object is destroyed when that animation ends.
        if (isPlaying)
        {
            return;
        }
        window.GetComponent<GrowUpAnimation>().finishCallTarget = gameObject;
        window.GetComponent<GrowUpAnimation>().finishCallMethod = "DestroySelf";
        window.GetComponent<GrowUpAnimation>().PlayBackAnim();
        isPlaying = true;
    }

    void DestroySelf()
    {
        Destroy(gameObject);
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
