/*
 * A modal prompt that scales its window in over a dimmed background and sends message to
 * eventTarget when Continue is pressed. On closing it scales the window out, fades the background,
 * and destroys itself when the tween ends.
 */
using UnityEngine;

public class ContinueWindowContral : MonoBehaviour
{

    public GameObject window;
    public GameObject background;

    public GameObject mainCamera;

    public GameObject eventTarget;
    public string message;

    public UILabel content;

    public UIStretch strech;

    // Use this for initialization
    void Start()
    {
        mainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        strech.uiCamera = mainCamera.GetComponent<Camera>();

        background.SetActive(true);

        // OnEnable runs before Start, so the first Show tween starts before this prompt is moved
        // under the camera.
        transform.parent = mainCamera.transform;
        transform.localScale = Vector3.one;
        transform.localPosition = Vector3.zero;
    }

    void OnPreRender()
    {
    }

    void OnEnable()
    {
        Show();
    }

    public void Continue()
    {
        if (eventTarget != null)
        {
            // Uses the default SendMessage options, so a target with no such method logs an error.
            eventTarget.SendMessage(message);
        }
        Close();
    }

    public void Show()
    {
        window.transform.localScale = Vector3.zero;
        TweenAlpha.Begin(background, 0f, 0f);
        TweenScale.Begin(window, 0.2f, Vector3.one);
        TweenAlpha.Begin(background, 0.2f, 0.5f);
    }

    public void Close()
    {
        TweenScale anim = TweenScale.Begin(window, 0.2f, Vector3.zero);
        TweenAlpha.Begin(background, 0.2f, 0f);
        anim.callWhenFinished = "DestroySelf";
        anim.eventReceiver = this.gameObject;
    }

    void DestroySelf()
    {
        Destroy(this.gameObject);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
