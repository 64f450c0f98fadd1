/*
 * Version dialog that fills its labels from the latest product version and waits for the book
 * object to be assigned. It then slides the book with its position tween and scales the window in
 * only when that finishes. Close reverses the order: the window shrinks, the book tween plays
 * back, and the object is destroyed at its end.
 */
using UnityEngine;
using System.Collections;

public class VersionWindowContral : MonoBehaviour
{

    public GameObject window;
    public GameObject background;

    public RemoteDataManager remoteDataManager;
    public UILabel newVersionNum;
    public UILabel versionContent;

    public OpenUrl updateButton;

    public GameObject book;

    // Use this for initialization
    void Start()
    {

    }

    void OnEnable()
    {
        newVersionNum.text = string.Empty;
        versionContent.text = string.Empty;
        CheckNewVersion();
        window.transform.localScale = Vector3.zero;

        // Instantiate runs OnEnable before the caller can set book, so the coroutine starts now
        // and waits for the assignment.
        StopCoroutine("Check");
        StartCoroutine("Check");
    }

    IEnumerator Check()
    {
        while (book == null)
        {
            yield return null;
        }
        TweenPosition bookPosition = book.GetComponent<TweenPosition>();
        bookPosition.eventReceiver = this.gameObject;
        // Show is called by name when the book's tween finishes.
        bookPosition.callWhenFinished = "Show";
        bookPosition.PlayForward();
    }

    void Show()
    {
        if (window != null)
        {
            window.transform.localScale = Vector3.zero;
            TweenScale.Begin(window, 0.2f, Vector3.one);
        }
        if (background != null)
        {
            TweenAlpha.Begin(background, 0f, 0f);
            // The background only rises to 0.01 alpha, which leaves it almost invisible.
            TweenAlpha.Begin(background, 0.2f, 0.01f);
        }
    }

    public void Close()
    {
        TweenScale anim = TweenScale.Begin(window, 0.2f, Vector3.zero);
        if (background != null)
        {
            TweenAlpha.Begin(background, 0.2f, 0f);
        }
        // ShowBook runs after the shrink, and DestroySelf only after the book has moved back.
        anim.callWhenFinished = "ShowBook";
        anim.eventReceiver = this.gameObject;
    }

    void ShowBook()
    {
        TweenPosition bookPosition = book.GetComponent<TweenPosition>();
        bookPosition.eventReceiver = this.gameObject;
        bookPosition.callWhenFinished = "DestroySelf";
        bookPosition.PlayReverse();
    }

    void DestroySelf()
    {
        Destroy(this.gameObject);
    }

    void CheckNewVersion()
    {
        // This object and method name go with the query, so a later call through them refills the
        // labels.
        ProductVersion productVersion = remoteDataManager.QueryLastProductVersion(this.gameObject, "CheckNewVersion");
        if (productVersion != null)
        {
            ShowNewVersion(productVersion);
        }
    }

    private void ShowNewVersion(ProductVersion productVersion)
    {
        string currentVersion = GlobalStaticParameter.GLOBAL_VERSION;
        string[] currentVersionStrings = currentVersion.Split(new char[]{'.'});
        string[] versionStrings = productVersion.Version.Split(new char[]{'.'});
        
        bool isNewer = false;
        
        for (var i=0; i<versionStrings.Length; i++) {
            if (i >= currentVersionStrings.Length || currentVersionStrings[i] == null) {
                isNewer = true;
                break;
            }
            if (int.Parse(versionStrings[i]) > int.Parse(currentVersionStrings[i])) {
                isNewer = true;
                break;
            } else if (int.Parse(currentVersionStrings[i]) > int.Parse(versionStrings[i])) {
                isNewer = false;
                break;
            } else {
                continue;
            }
        }

        // Uses the same left-to-right numeric part comparison as the version check. A newer
        // version shows its change notes and gives its URL to the update button; otherwise the
        // up-to-date text and an empty URL are set.
        if (isNewer)
        {
            newVersionNum.text = productVersion.Version;
            versionContent.text = "[000000]" + productVersion.Changed + "[-]";
            updateButton.Url = productVersion.Url;
        }
        else
        {
            newVersionNum.text = productVersion.Version;
            versionContent.text = "[000000]您已经是最新版本。[-]";
            updateButton.Url = string.Empty;
        }
        GetComponentInChildren<UIScrollBar>().value = 0f;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
