/*
 * Base for popup windows. Enabling scales the window in and fades the background from 0 to
 * backgroundto. Close shrinks the window and destroys the object when that tween ends, or at once
 * if no window is set.
 */
using UnityEngine;

public class WindowBase : MonoBehaviour
{

    public GameObject background;
    public GameObject window;
    /// <summary>
    /// Alpha the background fades to in Show, where 1 means fully opaque.
    /// </summary>
    public float backgroundto = 1f;


    public virtual void OnEnable()
    {
        Show();
    }

    public virtual void Show()
    {
        if (window != null)
        {
            window.transform.localScale = Vector3.zero;
            TweenScale.Begin(window, 0.2f, Vector3.one);
        }
        if (background != null)
        {
            TweenAlpha.Begin(background, 0f, 0f);
            TweenAlpha.Begin(background, 0.2f, backgroundto);
        }
    }

    public virtual void Close()
    {
        if (window != null)
        {
            TweenScale anim = TweenScale.Begin(window, 0.2f, Vector3.zero);
            anim.callWhenFinished = "DestroySelf";
            anim.eventReceiver = this.gameObject;
        }
        else
        {
            DestroySelf();
        }
        if (background != null)
        {
            TweenAlpha.Begin(background, 0.2f, 0f);
        }
    }

    void DestroySelf()
    {
        Destroy(this.gameObject);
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
