/*
 * On enable, compares the latest product version against the built-in version. The first time a
 * newer one is found while the global hasShowNewVersion flag is unset or zero, it opens the
 * version window under the main camera and gives it the book object.
 */
using UnityEngine;

public class VersionCheckContral : MonoBehaviour {

    public RemoteDataManager remoteDataManager;

    public GameObject windowPrefab;

    public GameObject book;

	// Use this for initialization
	void Start () {
	
	}

    void OnEnable()
    {
        CheckNewVersion();
    }

    void CheckNewVersion()
    {
        ProductVersion productVersion = remoteDataManager.QueryLastProductVersion(this.gameObject, "CheckNewVersion");
        if (productVersion != null)
        {
            ShowNewVersion (productVersion);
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
            // A non-numeric part makes int.Parse throw a FormatException.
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

        if (isNewer)
        {
            object hasShow = GlobalParameterDict.getValue("hasShowNewVersion");
            if (hasShow == null || (int)hasShow == 0)
            {
                // The flag is set before showing, so later checks skip the window while it stays
                // 1.
                GlobalParameterDict.setValue("hasShowNewVersion", 1);
                ShowNewVersionWindow();
            }
        }
    }

    public void ShowNewVersionWindow()
    {
        GameObject mainCamera = GameObject.FindGameObjectWithTag("MainCamera");

        GameObject go = (GameObject)Instantiate(windowPrefab);
        go.transform.parent = mainCamera.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;

        go.GetComponent<VersionWindowContral>().book = book;

        Util.AddDepth(go, 100);
    }
    // Update is called once per frame
    void Update () {
	
	}
}
