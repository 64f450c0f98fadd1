/*
 * Base component for one queued animation. It holds the animation's settings (flag, sort position,
 * duration, play-on-enable) and a finish callback, and gives subclasses virtual Reset, PlayAnim
 * and finish hooks to override. Reset rewinds and disables any NGUI scale, position or rotation
 * tweener on the same object, and the base PlayAnim only performs that reset. finish reports
 * completion to a configured target by SendMessage.
 */
using UnityEngine;

public class AnimationInterface : MonoBehaviour {

    public AnimationCurve curve = AnimationCurve.Linear(0f,0f,1f,1f);

    public GameObject finishCallTarget = null;

    public string finishCallMethod = null;

    /// <summary>
    /// flag:序列标识
    /// </summary>
    public string flag;

    /// <summary>
    /// 在播放队列中的播放顺序（0:第一个播放）
    /// </summary>
    public int sort = 0;

    /// <summary>
    /// 动画播放时间
    /// </summary>
    public float animationTime = 0.5f;

    /// <summary>
    /// 是否循环(暂时废弃)
    /// </summary>
    public bool isLoop = false;

    /// <summary>
    /// 是否开始时自动播放
    /// </summary>
    public bool PlayOnStart = false;

    /// <summary>
    /// 重置
    /// </summary>
    public virtual void Reset()
    {
        // Each tweener is rewound to its start and disabled, so it stays still until a subclass
        // restarts it.
        if (GetComponent<TweenScale>() != null)
        {
            GetComponent<TweenScale>().ResetToBeginning();
            GetComponent<TweenScale>().enabled = false;
        }
        if (GetComponent<TweenPosition>() != null)
        {
            GetComponent<TweenPosition>().ResetToBeginning();
            GetComponent<TweenPosition>().enabled = false;
        }
        if (GetComponent<TweenRotation>() != null)
        {
            GetComponent<TweenRotation>().ResetToBeginning();
            GetComponent<TweenRotation>().enabled = false;
        }
    }

    /// <summary>
    /// 播放动画
    /// </summary>
    public virtual void PlayAnim()
    {
        Reset();
    }

    public virtual void finish()
    {
        // The message is sent only when a target is set and the method name is not empty;
        // DontRequireReceiver means a target without that method raises no error.
        if (finishCallTarget != null && finishCallMethod != string.Empty)
        {
            finishCallTarget.SendMessage(finishCallMethod, SendMessageOptions.DontRequireReceiver);
        }
    }

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// OnEnable runs on every activation, so with PlayOnStart set, reactivating the object replays
    /// the animation.
    /// </summary>
    public virtual void OnEnable()
    {
        if (PlayOnStart)
        {
            PlayAnim();
        }
    }
}
